using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Automation.Core.CommonFiles.RunSuite;
using Automation.Common;
using TA.AATMSIntegration.AAHPQCIntegration;
using Automation.Core.TaskModel;
using Automation.Core.Shared.Enums;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// Wrapper class for the internally defined "run suite".
    /// </summary>
    public partial class TARunSuite
    {
        #region Constants

        private const string STRING_TestCasesPath = @"\Testing Anywhere\"; 
        private const string STRING_TestAnywherePath = @"Testing Anywhere Files\Testing Anywhere\"; 

        #endregion Constants

        #region Private Properties

        private RunSuite rs;
        public string TestingAnywherePath;
        /// <summary>
        /// Holds only the label computed most recently; each add, insert or fill overwrites it.
        /// </summary>
        public string repeatProperty;

        /// HPQCViewer whose list view mirrors the tests of the suite
        private HPQCViewer hpqcviewer;

        #endregion Private Properties

        #region Public Properties

        /// Property to get and set the filename 
        private string m_filename;
        public string FileName
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        /// Property to get and set the TestList file available in the solution(*.suite)  
        private List<TestInfo> _testList;
        public List<TestInfo> TestList
        {
            get { return _testList; }
            set { _testList = value; }
        }

        /// Property to get and add the repeat property for the existing file in the solution
        private List<string> _properyList;
        public List<string> ProperetyList
        {
            get { return _properyList; }
            set { _properyList = value; }
        }

        /// Property to Get and set the underlying run suite
        public RunSuite Suite
        {
            get { return rs; }
            set { rs = value; }
        }

        /// Property to Get and set the hpqcviewer
        public HPQCViewer HPQCViewer1
        {
            get { return hpqcviewer; }
            set { hpqcviewer = value; }
        }

        #endregion Public Properties

        #region Public Functions

        #region constructors

        /// <summary>
        /// Sepcific constructor for new run suite (no filepath).
        /// </summary>
        public TARunSuite()
        {
            TestingAnywherePath = string.Empty;
            repeatProperty = string.Empty;
			try
            {
                // Both constructors use the application data folder as the base, the folder the
                // editor's Contents tree and save dialog resolve against. It ends with a separator
                // so a relative file name can be appended directly.
                TestingAnywherePath = Routines.GetApplicationPath() + Path.DirectorySeparatorChar;
                rs = new RunSuite();
                FillTestList();
            }
            catch (Exception e)
            {
                // Errors here are shown to the user and the object is still returned. In the
                // constructor that takes a file path, exceptions reach the caller instead.
                MessageShow(e.Message);
                return;
            }
        }

        /// <summary>
        /// Overload constructor with filepath
        /// </summary>
        public TARunSuite(string filepath)
        {
            TestingAnywherePath = string.Empty;
            repeatProperty = string.Empty;
            TestingAnywherePath = Routines.GetApplicationPath() + Path.DirectorySeparatorChar;
            rs = new RunSuite(filepath);
            FileName = filepath;
            FillTestList();
        }

        #endregion constructors

        #region save

        /// <summary>
        /// Save the suite and reload it
        /// </summary>
        public string Save()
        {
            try
            {
                string result = string.Empty;
                result = rs.Save(FileName);
                rs.TaskOpenedMode = TaskOpenModes.MultipleOpening;
                rs.SaveProperties();
                rs.Close();
                // Closes and reopens the suite from the saved file, then rebuilds both lists.
                // After a successful save, rs and the lists reflect what was written.
                rs = new RunSuite(FileName);
                FillTestList();
                return result;
            }
            catch (Exception e)
            {
                // Errors are returned as text rather than thrown, so callers get either the result
                // of rs.Save or an exception message.
                return e.Message;
            }
        }
	#endregion save

        #region Add

        /// <summary>
        /// add new stands/suits to the List<TestInfo> TestList and List<string> ProperetyList
        /// </summary>
        public string Add(TestInfo ti)
        {
            string errormsg = string.Empty;
            try
            {
                /// Check for test file exist
                if (File.Exists(ti.TestFilePath))
                {
                    /// Check whether the test is already in the suite
                    if (!CheckTestFileExists(ti))
                    {
                        /// Add the new test file to the testcollection
                        TestList.Add(ti);

                        /// Add the repeat tests property for the new file
                        repeatProperty = GetTestRepeatProperty(ti.TestFilePath);
                        ProperetyList.Add(repeatProperty);

                        /// Add entry to the test suite 
                        rs.AddTestEntry(ti);

                        /// Add the testfile to listview if HPQCViewer is navigated to TestRunSuiteEditor form 
                        AddToListview(ti);

                        return string.Empty;
                    }
                    else
                    {
                        errormsg = STRING_LBL_Test + Path.GetFileName(ti.TestFilePath) + STRING_LBL_AlreadyExists;
                        MessageShow(errormsg);
                        return errormsg;
                    }

                }
                else if (Directory.Exists(ti.TestFilePath))
                {
                    foreach (string s in Directory.GetFiles(ti.TestFilePath, STRING_Type_Testfiles))
                    {
                        // Strips the base path and GetTestInfo adds it back. For a base of
                        // "C:\X\Testing Anywhere\" and a file "C:\X\Testing Anywhere\Sub\a", the
                        // relative part is "Sub\a" and the full path is rebuilt. A file outside
                        // the base path keeps its full path. Tests added from a directory are
                        // always enabled.
                        TestInfo t = s.StartsWith(TestingAnywherePath, StringComparison.OrdinalIgnoreCase)
                            ? GetTestInfo(s.Substring(TestingAnywherePath.Length), true)
                            : new TestInfo(s, string.Empty, true);

                        /// Check whether the test is already in the suite
                        if (!CheckTestFileExists(t))
                        {
                            TestList.Add(t);

                            /// Add the repeat tests property for the new file
                            repeatProperty = GetTestRepeatProperty(s);
                            ProperetyList.Add(repeatProperty);
                            rs.AddTestEntry(t);

                            /// Add the testfile to listview if HPQCViewer is navigated to TestRunSuiteEditor form 
                            AddToListview(t);
                        }
                        else
                        {
                            // A duplicate inside a directory only shows a message. The loop goes
                            // on, and the method still returns an empty string.
                            errormsg = STRING_LBL_Test + Path.GetFileName(t.TestFilePath) + STRING_LBL_AlreadyExists;
                            MessageShow(errormsg);
                        }
                    }
                    return string.Empty;
                }
                else
                {
                    // The path is neither a file nor a directory, so nothing is added and no
                    // message box is shown.
                    return STRING_LBL_TestNoLonger;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Creates the test info for a file relative to the Testing Anywhere path
        /// </summary>
        public TestInfo GetTestInfo(string filename, bool enabled)
        {
            return new TestInfo(this.TestingAnywherePath + filename, string.Empty, enabled);
        }

        /// <summary>
        ///  Check whether the test is already in the suite
        /// </summary>
        public bool CheckTestFileExists(TestInfo ti)
        {
            foreach (TestInfo i in rs.TestFiles)
            {
                // Uses an exact, case-sensitive string match on the full path, so the same file
                // written with other casing or another path form counts as a new test. Only the
                // suite entries are checked, not TestList.
                if (i.TestFilePath.Equals(ti.TestFilePath))
                {
                    return true;
                } 
            }
            return false;
        }

        #endregion  add

        #region insert

        /// <summary>
        /// Insert Test after the selected test
        /// </summary>
        public string Insert(int index, TestInfo ti)
        {
            string errormsg = string.Empty;
            try
            {
                /// Check for test file exist
                if (File.Exists(ti.TestFilePath))
                {
                    /// Check whether the test is already in the suite
                    if (!CheckTestFileExists(ti))
                    {
                        /// Add the new test file to the testcollection
                        TestList.Insert(index, ti);

                        /// Add the repeat tests property for the new file
                        repeatProperty = GetTestRepeatProperty(ti.TestFilePath);
                        ProperetyList.Insert(index, repeatProperty);

                        /// Insert entry to the test suite 
                        rs.InsertTestEntry(ti, index);

                        /// Add the testfile to listview if HPQCViewer is navigated to TestRunSuiteEditor form 
                        AddToListview(ti);
                        return string.Empty;
                    }
                    else
                    {
                        errormsg = STRING_LBL_Test + Path.GetFileName(ti.TestFilePath) + STRING_LBL_AlreadyExists;
                        MessageShow(errormsg);
                        return errormsg;
                    }
                }
                else if (Directory.Exists(ti.TestFilePath))
                {
                    foreach (string s in Directory.GetFiles(ti.TestFilePath, STRING_Type_Testfiles))
                    {
                        TestInfo t = s.StartsWith(TestingAnywherePath, StringComparison.OrdinalIgnoreCase)
                            ? GetTestInfo(s.Substring(TestingAnywherePath.Length), true)
                            : new TestInfo(s, string.Empty, true);

                        /// Check whether the test is already in the suite
                        if (!CheckTestFileExists(t))
                        {
                            TestList.Insert(index, t);

                            /// Add the repeat tests property for the new file
                            repeatProperty = GetTestRepeatProperty(t.TestFilePath);
                            ProperetyList.Insert(index, repeatProperty);
                            rs.InsertTestEntry(t, index);

                            /// Add the testfile to listview if HPQCViewer is navigated to TestRunSuiteEditor form 
                            AddToListview(t);
                            // Moves the insert point forward so files from one directory keep
                            // their listing order. With index 2 and three new files, they land at
                            // 2, 3 and 4. Skipped duplicates do not advance it.
                            index++;
                        }
                        else
                        {
                            errormsg = STRING_LBL_Test + Path.GetFileName(t.TestFilePath) + STRING_LBL_AlreadyExists;
                            MessageShow(errormsg);
                        }
                    }
                    return string.Empty;
                }
                else
                {
                    return STRING_LBL_TestNoLonger;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        #endregion insert

        #region Run

        /// <summary>
        /// Call the method CommonMethods.PlayTask to run the suite
        /// </summary>
        public void Run()
        {
            CommonMethods.PlayTask(FileName);
        }
        #endregion Run

        #region Edit

        /// <summary>
        /// Call the method Global.OpenEditor(filepath) to Edit the newly added suites in the solution
        /// </summary>
        public void Edit(string filepath)
        {
            filepath = TestingAnywherePath + Routines.ConvertToRelativePath(filepath);
            Global.OpenEditor(filepath);
        }
        #endregion Edit

        #region Remove

        /// <summary>
        /// Remove stands/suits to the List<TestInfo> TestList and List<string> ProperetyList
        /// </summary>
        public void Remove(int[] indices)
        {
            if (indices.Length > 0 && MessageBox.Show(STRING_Lbl_RemoveTest, STRING_TITTLE_Remove, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Walks the indices from last to first so each removal leaves the lower positions
                // untouched; this assumes the indices are in ascending order. With {1, 3}, index 3
                // goes first and index 1 still names the same test afterwards.
                for (int i = indices.Length - 1; i >= 0; i--)
                {
                    // The list view entry is looked up by the path in TestList, so it has to go
                    // before TestList.RemoveAt. TestList, ProperetyList and the suite entries are
                    // then removed at the same index so the three stay aligned.
                    RemoveFromListview(TestList[indices[i]].TestFilePath);
                    TestList.RemoveAt(indices[i]);
                    ProperetyList.RemoveAt(indices[i]);
                    rs.RemoveAt(indices[i]);
                }
            }
        }
        #endregion Remove

        /// <summary>
        /// Enable the selected tests
        /// </summary>
        #region EnableTests

        public void EnableTests(int[] indices)
        {
            for (int i = indices.Length - 1; i >= 0; i--)
            {
                rs.ChangeStatus(indices[i], true);
                TestList[indices[i]].Enabled = true;
            }
        }
        #endregion EnableTests

        #region DisableTests

        /// <summary>
        /// Disable the selected tests
        /// </summary>
        public void DisableTests(int[] indices)
        {
            for (int i = indices.Length - 1; i >= 0; i--)
            {
                rs.ChangeStatus(indices[i], false);
                TestList[indices[i]].Enabled = false;
            }
        }
        #endregion DisableTests

        #region MoveUp

        /// <summary>
        /// Move up selected stands/suits
        /// </summary>
        public void MoveUp(int index)
        {
            // The lists are rebuilt from the suite after the move instead of being swapped in
            // place, so their order always follows rs.
            rs.MoveUp(index);
            FillTestList();
        }
        #endregion MoveUp

        #region MoveDown

        /// <summary>
        /// Move down selected stands/suits
        /// </summary>
        public void MoveDown(int index)
        {
            rs.MoveDown(index);
            FillTestList();
        }
        #endregion MoveDown
        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// Calls the methods to show the messages on the screen 
        /// </summary>
        private void MessageShow(string errormsg)
        {
            MessageBox.Show(errormsg, Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region FillTestList

        /// <summary>
        /// Add the stands/suits to the List<TestInfo> TestList and List<string> ProperetyList
        /// </summary>
        public void FillTestList()
        {
            try
            {
                // Replaces both lists with new instances instead of clearing them. If a test fails
                // part-way, the error is shown and the lists stay partly filled.
                TestList = new List<TestInfo>();
                ProperetyList = new List<string>();
                TestInfo proto;
                foreach (TestInfo t in rs.TestFiles)
                {
                    proto = t;
                    proto.TestFilePath = t.TestFilePath;
                    TestList.Add(t);
                    repeatProperty = GetTestRepeatProperty(t.TestFilePath);
                    ProperetyList.Add(repeatProperty);
                }
            }
            catch (Exception e)
            {
                MessageShow(e.Message);
                return;
            }
        }
        #endregion  FillTestList

        #region GetTestRepeatProperty

        /// <summary>
        /// Get the RepeatProperty of the stands/suits
        /// </summary>
        public string GetTestRepeatProperty(string filepath)
        {
            try
            {
                // The path is made relative to the application data folder and prefixed with the
                // base path. Edit builds its path the same way.
                filepath = TestingAnywherePath + Routines.ConvertToRelativePath(filepath);
                
                Automation.Core.TaskModel.Task taskHeaderFile = new Automation.Core.TaskModel.Task(filepath, TaskOpenModes.MultipleOpening);

                string repeatType = string.Empty;
                // RepeatType 0 to 3 is mapped to a label. Any other value leaves the result empty.
                // RepeatTimes is a count for type 1 and a number of minutes for type 3.
                switch (taskHeaderFile.Properties.RepeatType)
                {
                    case 0:
                        repeatType = STRING_LBL_RepeatNone;
                        break;
                    case 1:
                        repeatType = STRING_LBL_Repeat + taskHeaderFile.Properties.RepeatTimes + STRING_LBL_Times;
                        break;
                    case 2:
                        repeatType = STRING_LBL_RepeatUntil;
                        break;
                    case 3:
                        repeatType = STRING_LBL_RepeatEvery + taskHeaderFile.Properties.RepeatTimes + STRING_LBL_Minutes;
                        break;
                }
                return repeatType;
            }
            catch
            {
                // Any failure to open the task gives an empty label instead of an exception, so
                // callers still add one entry and ProperetyList stays aligned with TestList.
                return string.Empty;
            }
        }
        #endregion GetTestRepeatProperty

        #region AddToListview

        /// <summary>
        /// Add the stands/suits Name and path  to the listview 
        /// </summary>
        public void AddToListview(TestInfo ti)
        {
            // The list view is mirrored only when a viewer is attached and the suite is linked to
            // a test set.
            if (hpqcviewer != null && !string.IsNullOrEmpty(rs.TestSet))
            {
                if (!HPQCViewer1.PnlLink.Visible)
                {
                    HPQCViewer1.PnlLink.Visible = true;
                }
                ListViewItem lsvItem = new ListViewItem();
                lsvItem.Text = Routines.ConvertToRelativePath(ti.TestFilePath);
                // Text and Name both hold the relative path, so RemoveFromListview can find the item
                // by that text.
                lsvItem.Name = Routines.ConvertToRelativePath(ti.TestFilePath);
                if (string.IsNullOrEmpty(ti.TestName))
                {
                    lsvItem.SubItems.Add(STRING_LBL_None);
                }
                else
                {
                    lsvItem.SubItems.Add(ti.TestName);
                }
                HPQCViewer1.LstviewHPQC.Items.Add(lsvItem);
                HPQCViewer1.LstviewHPQC.Refresh();
            }
        }
        #endregion AddToListview

        #region RemoveFromListview

        /// <summary>
        /// Remove the stands/suits Name and path  to the listview 
        /// </summary>
        public void RemoveFromListview(string testname)
        {
            if (hpqcviewer != null && !string.IsNullOrEmpty(rs.TestSet))
            {
                testname = Routines.ConvertToRelativePath(testname);
                HPQCViewer1.LstviewHPQC.Items.Remove(HPQCViewer1.LstviewHPQC.FindItemWithText(testname));
                HPQCViewer1.LstviewHPQC.Refresh();
                // Hides the link panel once the last item is gone, the reverse of AddToListview
                // showing it.
                if (HPQCViewer1.LstviewHPQC.Items.Count == 0)
                {
                    HPQCViewer1.PnlLink.Visible = false;
                }
            }
        }
        #endregion RemoveFromListview

        #endregion Private Functions
    }
}
