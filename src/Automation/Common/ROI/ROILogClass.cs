using Automation.Common.Configuration;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Automation.Common.ROI
{
    /// <summary>
    /// The ROI (return on investment) log: an entry for each thing done to a task (which task,
    /// what, when, and the effort score it counts), kept as XML in the application data folder
    /// and written by this class alone. It also reads the ROI value that the options keep.
    /// </summary>
    internal class ROILogClass
    {
        /// <summary>
        /// The section and key of the ROI value in the product configuration. The options
        /// (AAoptions) store it under Constants.RegSubKeys.ROIKEY and AAOptionEnums.ROIVal, which
        /// must name the same section and key.
        /// </summary>
        private const string ROIKEY = "ROI";
        private const string ROIVal = "ROIVal";

        private readonly TaskROIProperty taskROI;

        public ROILogClass()
        {
        }

        public ROILogClass(TaskROIProperty taskROI)
        {
            this.taskROI = taskROI;
        }

        private static string RoiLogFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "ROILog.xml"); }
        }

        /// <summary>
        /// Adds the entry given to the constructor, with the current time, to the ROI log file.
        /// </summary>
        public void WriteToRoiLogFile()
        {
            if (taskROI == null)
            {
                return;
            }
            lock (typeof(ROILogClass))
            {
                string path = RoiLogFilePath;
                XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("ROILog"));
                document.Root.Add(new XElement("Entry",
                    new XAttribute("DateTime", System.DateTime.Now.ToString("o")),
                    new XAttribute("TaskName", taskROI.taskName ?? string.Empty),
                    new XAttribute("Status", taskROI.taskStatus),
                    new XAttribute("ROI", taskROI.taskRoi.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("RenameTaskName", taskROI.renameTaskName ?? string.Empty)));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                document.Save(path);
            }
        }

        /// <summary>
        /// The ROI value set in the options, or an empty string when none is set.
        /// </summary>
        public string GetROIValueFromSettings()
        {
            return ProductConfiguration.GetValue(ProductComponents.AAVATAR, ROIKEY, ROIVal, string.Empty) ?? string.Empty;
        }
    }
}
