using Automation.Common;
using Automation.Common.ROI;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.CustomControls;
using Xunit;

namespace TA.Main.Tests
{
    public class CustomControlsAndRoiTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        /// <summary>
        /// Clicks a control the way WinForms does for one control on behalf of another.
        /// </summary>
        private class Clicker : Control
        {
            public void ClickOn(Control target)
            {
                InvokeOnClick(target, EventArgs.Empty);
            }
        }

        [Fact]
        public void RoiEntriesWrittenForATaskAreReadBackFromTheLogFile()
        {
            string taskPath = Path.Combine(data.AppPath, "Testing", "My Projects", "Job.atmx");
            new ROILogClass(new TaskROIProperty
            {
                taskName = Routines.ConvertToRelativePath(taskPath),
                taskStatus = TaskStatusEnum.START_TASK,
                taskRoi = 0
            }).WriteToRoiLogFile();
            new ROILogClass(new TaskROIProperty
            {
                taskName = Routines.ConvertToRelativePath(taskPath),
                taskStatus = TaskStatusEnum.ExeCreated,
                taskRoi = 5.5
            }).WriteToRoiLogFile();

            string logFile = Path.Combine(data.AppPath, "ROILog.xml");
            XElement[] entries = XDocument.Load(logFile).Root.Elements("Entry").ToArray();
            Assert.Equal(2, entries.Length);
            Assert.Equal(Path.Combine("Testing", "My Projects", "Job.atmx"), (string)entries[0].Attribute("TaskName"));
            Assert.Equal("START_TASK", (string)entries[0].Attribute("Status"));
            Assert.Equal("0", (string)entries[0].Attribute("ROI"));
            Assert.Equal("ExeCreated", (string)entries[1].Attribute("Status"));
            Assert.Equal("5.5", (string)entries[1].Attribute("ROI"));
            Assert.True(DateTime.Parse((string)entries[1].Attribute("DateTime")) <= DateTime.Now);
        }

        [Fact]
        public void CommandButtonRaisesOnButtonClickOnlyWhileButtonEnabled()
        {
            using (AACommandButton button = new AACommandButton { ButtonText = "Run", Size = new Size(60, 24) })
            {
                int clicks = 0;
                button.OnButtonClick += (sender, e) => clicks++;
                Clicker clicker = new Clicker();

                clicker.ClickOn(button);
                Assert.Equal(1, clicks);

                button.ButtonEnabled = false;
                clicker.ClickOn(button);
                Assert.Equal(1, clicks);

                button.ButtonEnabled = true;
                clicker.ClickOn(button);
                Assert.Equal(2, clicks);
            }
        }

        [Fact]
        public void CommandButtonDrawsItsDisableImageWhileNotButtonEnabled()
        {
            using (Bitmap normal = new Bitmap(8, 8))
            using (Bitmap disabled = new Bitmap(8, 8))
            using (AACommandButton button = new AACommandButton { Size = new Size(40, 20), ButtonBackGroundImage = normal, ButtonDisableImage = disabled })
            using (Bitmap picture = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(normal))
                {
                    g.Clear(Color.Red);
                }
                using (Graphics g = Graphics.FromImage(disabled))
                {
                    g.Clear(Color.Blue);
                }

                button.DrawToBitmap(picture, new Rectangle(0, 0, 40, 20));
                Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(20, 10).ToArgb());

                button.ButtonEnabled = false;
                button.DrawToBitmap(picture, new Rectangle(0, 0, 40, 20));
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(20, 10).ToArgb());
            }
        }
    }
}
