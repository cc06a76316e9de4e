/*
 * Shows and saves the General tab of a task file's properties, and fills the run-log list for that
 * file. Loading reads the file into `TaskFile` and copies its values into labels, combo box and
 * browser check boxes. Saving reloads the file, checks the browser choice, copies back only the
 * values that differ, then saves and logs them. `RefreshResults` fills `logEntries` and the
 * virtual `taskListView`: task files load on a worker thread that can be cancelled through
 * `isLoading` and `cancelRequested`, and files with `Global.WEBUNIT_EXT` load on the calling
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Automation.Common;
using RunSuiteReports;
using TA.Main.TestLogViewer;

namespace TA.Main
{
	public partial class PropertiesControl : UserControl
	{
		#region Validation Changes
		/// <summary>
		/// Fails only when the General radio is checked and none of the three browser check boxes
		/// is. A task file whose `IsHybridSmartRecorder` parses as true passes by checking box 3;
		/// every other case shows the message and returns false. A flag text that is not "True" or
		/// "False" (in any case) makes `Convert.ToBoolean` throw `FormatException` to the caller.
		/// </summary>
		private bool ValidateTaskFile()
		{
			if (GeneralTabRadio.Checked && !ChildOptionCheckBox3.Checked && !ChildOptionCheckBox2.Checked && !ChildOptionCheckBox1.Checked)
			{
				string text1 = Path.GetExtension(_taskFilePath);
				// Only fills the message text. A ".qtp" file reads ".qtp" in the message, and an
				// extension matched by neither case keeps ".ext".
				string strExt = ".ext";
				switch (text1.ToLower())
				{
					case Global.WEBUNIT_EXT: strExt = ".test4testanywhere"; break;
					case ".qtp": strExt = ".qtp"; break;
				}
				// `Equals` compares the raw extension with exact case, unlike the lowered copy
				// used by the switch above.
				if (text1.Equals(EnvironmentVariables.EXT_TASKFILE) && !(string.IsNullOrEmpty(TaskFile.IsHybridSmartRecorder)) && System.Convert.ToBoolean(TaskFile.IsHybridSmartRecorder))
				{
					ChildOptionCheckBox3.Checked = true;
					return true;
				}
				else
					MessageBox.Show("Please select testing environment.\nThe selected " + strExt + " file does not imply the testing environment.\nTherefore, please select at least one testing environment targeting the application under test.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Reached only after the message. `disabledRadio` is set only when the file names
				// no repeat browsers.
				if (string.IsNullOrEmpty(TaskFile.RepeatBrowsers))
				{
					disabledRadio.Checked = true;
				}
				return false;
			}
			return true;
		}
		#endregion
		#region Save TAB - General
		/// <summary>
		/// `IsTracking` works as a dirty flag. It is cleared here, set by each field that differs,
		/// and the record is saved only if some field set it. Any exception, such as non-numeric
		/// label text, ends the method silently, leaving any fields already copied changed only in
		/// memory.
		/// </summary>
		public void Savegeneraltab()
		{
			try
			{
				// Log entries are added only for play mode, browsers, `IsRunWithSimilerWindows`
				// and description; the other fields are saved without a log entry.
				System.Collections.Generic.List<ChangeRecord> objLogs = new System.Collections.Generic.List<ChangeRecord>();
				ChangeRecord objLog = new ChangeRecord();
				this.TaskFile.IsTracking = false;
				// Reloading first makes the comparisons below run against what is on disk, not
				// against values held since the last load.
				this.TaskFile.LoadFile(_taskFilePath);
				if (Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_TASKFILE) && string.IsNullOrEmpty(TaskFile.BrowserUsedInRecording))
				{
					disabledRadio.Checked = true;
				}

				// A failed check restores the check boxes and leaves the file unsaved.
				if (!ValidateTaskFile())
				{
					ResetBrowserChecks();
					return;
				}
				// Clearing these boxes before the comparisons makes the blank values count as
				// changes and be saved.
				if (clearDetailsPending)
				{
					commandLabel.Text = string.Empty;
					argumentsLabel.Text = string.Empty;
					descriptionBox.Text = string.Empty;
					clearDetailsPending = false;
				}
				if (TaskFile.PlayModeType != this.modeComboBox.SelectedIndex)
				{
					this.TaskFile.PlayModeType = modeComboBox.SelectedIndex;
					this.TaskFile.IsTracking = true;
					objLog.Key = (int)Automation.Common.SystemLog.PropertiesEnum.ApplicationServer;
					objLog.Value = TaskFile.PlayModeType.ToString();
					objLogs.Add(objLog);
				}
				string browserTypes = this.BuildBrowserTypes();
				// `Convert.ToInt32(bool)` gives 1 or 0, so `PlayBrowsers` holds 1 only while the
				// General radio is checked.
				if (this.TaskFile.PlayBrowsers != System.Convert.ToInt32(this.GeneralTabRadio.Checked) || this.TaskFile.RepeatBrowsers != browserTypes)
				{
					this.TaskFile.PlayBrowsers = System.Convert.ToInt32(GeneralTabRadio.Checked);
					this.TaskFile.RepeatBrowsers = browserTypes;
					this.TaskFile.IsTracking = true;
					objLog.Key = (int)Automation.Common.SystemLog.PropertiesEnum.TestAutomationSupport;
					objLog.Value = FormatBrowserTypes(this.TaskFile.RepeatBrowsers, this.TaskFile.PlayBrowsers);
					objLogs.Add(objLog);
				}
				if (TaskFile.Status != this.commandLabel.Text)
				{
					this.TaskFile.Status = commandLabel.Text;
					this.TaskFile.IsTracking = true;
				}
				if (this.TaskFile.LastRunTime != this.argumentsLabel.Text)
				{
					this.TaskFile.LastRunTime = argumentsLabel.Text;
					this.TaskFile.IsTracking = true;
				}
				if (TaskFile.Created != createdLabel.Text)
				{
					this.TaskFile.Created = createdLabel.Text;
					this.TaskFile.IsTracking = true;
				}
				if (TaskFile.IsRunWithSimilerWindows != this.enabledCheckBox.Checked)
				{
					this.TaskFile.IsRunWithSimilerWindows = enabledCheckBox.Checked;
					this.TaskFile.IsTracking = true;
					objLog.Key = (int)Automation.Common.SystemLog.PropertiesEnum.CaptureResourceUtilisation;
					objLog.Value = Convert.ToInt32(TaskFile.IsRunWithSimilerWindows).ToString();
					objLogs.Add(objLog);
				}
				// Each count is parsed from label text, so empty or non-numeric text throws
				// `FormatException` here and skips the save.
				if (this.TaskFile.TotalMouseClicks != System.Convert.ToInt32(mouseClicksLabel.Text))
				{
					this.TaskFile.TotalMouseClicks = Convert.ToInt32(mouseClicksLabel.Text);
					this.TaskFile.IsTracking = true;
				}
				if (this.TaskFile.TotalKeystrokes != System.Convert.ToInt32(delayLabel.Text))
				{
					this.TaskFile.TotalKeystrokes = System.Convert.ToInt32(delayLabel.Text);
					this.TaskFile.IsTracking = true;
				}
				if (this.TaskFile.TotalClicks != System.Convert.ToInt32(intervalLabel2.Text))
				{
					this.TaskFile.TotalClicks = System.Convert.ToInt32(intervalLabel2.Text);
					this.TaskFile.IsTracking = true;
				}

				if (this.TaskFile.TotalObjectUsed != System.Convert.ToInt32(maxLabel.Text))
				{
					this.TaskFile.TotalObjectUsed = System.Convert.ToInt32(maxLabel.Text);
					this.TaskFile.IsTracking = true;
				}

				if (this.TaskFile.Description != descriptionBox.Text)
				{
					this.TaskFile.Description = descriptionBox.Text;
					this.TaskFile.IsTracking = true;
					objLog.Key = (int)Automation.Common.SystemLog.PropertiesEnum.MachineSelected;
					objLog.Value = TaskFile.Description;
					objLogs.Add(objLog);
				}

				// `RelativePath` is set before `SaveRecord`, and `OnTaskSaved` runs only after the
				// record and its log entries are written.
				if (this.TaskFile.IsTracking)
				{
					TaskFile.RelativePath = _taskFilePath;
					TaskFile.SaveRecord(TaskFile);
					WriteTabPropertiesToLog(objLogs);
					this.OnTaskSaved();
				}

			}
			catch
			{

			}
		}
		#endregion

		#region Load Test Anywhere Properties
		/// <summary>
		/// Saves the current tab first, but only once a file path exists, then makes General the
		/// active tab and shows its panels.
		/// </summary>
		public void loadpropertiesTab()
		{
			if (_taskFilePath != null)
			{
				SaveCurrentTab(ActiveTab);
			}
			ActiveTab = TabPageName.tpGeneral;
			tableLayoutPanel1.BackgroundImage = Global.GetImage("TestAnywhere/Select/prop_tab.png");
			iconPictureBox.BackgroundImage = Global.GetImage("TestAnywhere/Select/path_textbox.png");

			generalTabPanel.Visible = true;
			generalTabPanel.BringToFront();
			generalPanel.Visible = true;
			generalPanel.BringToFront();
			detailsPanel.Visible = true;

		}

		/// <summary>
		/// Returns "" for an empty record. A record with more than two colon-separated fields gives
		/// "*.exe*". Otherwise the first field, unless it is "2", is parsed as a
		/// `Routines.BrowserType` by name or number, and its string value is put in the text. For
		/// example, "X:" splits into two fields, so "X" is parsed, and a name not in the enum
		/// throws `ArgumentException`.
		/// </summary>
		private string FormatBrowserType(string strBroseserRecord, int i, bool strGetKeyname = false)
		{
			string str = "";
			if (string.IsNullOrEmpty(strBroseserRecord))
			{
				return "";
			}
			if (strBroseserRecord.Split(new char[] { ':' }).Length > 2)
			{
				str = "*.exe*";
			}
			else
			{
				if (strBroseserRecord.Split(new char[] { ':' })[0] != "2")
				{
					string strBrowserName = StringEnum.GetStringValue((Routines.BrowserType)System.Enum.Parse(typeof(Routines.BrowserType), strBroseserRecord.Split(new char[] { ':' })[0]));
					str = "User Setup*When *" + strBrowserName + "* parameter*not specified, the IE driver will use the browser paths in*the PATH variable.*";
				}
			}
			return str;
		}

		/// <summary>
		/// Only sets check boxes and never clears them, so boxes already checked stay checked. An
		/// empty record checks box 3. Empty fields, such as the one after a trailing colon, are
		/// skipped.
		/// </summary>
		private void ApplyBrowserTypes(string strBroseserRecord)
		{

			if (string.IsNullOrEmpty(strBroseserRecord))
			{
				ChildOptionCheckBox3.Checked = true;
				return;
			}
			string[] strArrRecord = strBroseserRecord.Split(new char[] { ':' });
			for (int i = 0; i < strArrRecord.Length; i++)
			{
				if (string.IsNullOrEmpty(strArrRecord[i]))
				{
					continue;
				}
				// `Convert.ToInt16` runs before `Enum.Parse`, so a field must be numeric, and
				// non-numeric text throws `FormatException`. With several codes,
				// `currentBrowserCode` ends as the last one.
				currentBrowserCode = System.Convert.ToInt16(strArrRecord[i]);
				switch ((Routines.BrowserType)System.Enum.Parse(typeof(Routines.BrowserType), strArrRecord[i]))
				{
					case Routines.BrowserType.IE:
						ChildOptionCheckBox3.Checked = true;
						break;
					case Routines.BrowserType.Chrome:
						ChildOptionCheckBox1.Checked = true;
						break;
					case Routines.BrowserType.FF:
						ChildOptionCheckBox2.Checked = true;
						break;
				}
			}

		}

		/// <summary>
		/// Labels take the stored value or a `Constants` default when it is empty. Task files with
		/// no recording browser get `canSaveTask` false. Any exception stops filling the remaining
		/// controls silently.
		/// </summary>
		public void loadgeneralTab()
		{
			try
			{
				TaskFile.LoadFile(_taskFilePath);

				fileNameTextBox.Text = System.IO.Path.GetFileName(_taskFilePath);

				if (string.IsNullOrEmpty(TaskFile.Status))
				{
					commandLabel.Text = Constants.TEST_CASE_DESCRIPTION;
				}
				else
				{
					commandLabel.Text = TaskFile.Status;
				}

				if (string.IsNullOrEmpty(TaskFile.Created))
				{
					createdLabel.Text = Constants.TEST_CASE_DATE;
				}
				else
				{
					createdLabel.Text = TaskFile.Created;
				}

				if (string.IsNullOrEmpty(TaskFile.LastRunTime))
				{
					argumentsLabel.Text = Constants.TEST_CASE_REMARKS;
				}
				else
				{
					argumentsLabel.Text = TaskFile.LastRunTime;
				}

				// An index outside the combo box items throws `ArgumentOutOfRangeException`. The
				// catch below then leaves every later control unfilled.
				modeComboBox.SelectedIndex = TaskFile.PlayModeType; // Load the SelectedIndex even if the value is zero.

				System.IO.FileInfo fileInfo = new System.IO.FileInfo(_taskFilePath);
				canSaveTask = true;
				if (fileInfo.Extension.ToLower().Equals(EnvironmentVariables.EXT_TASKFILE) && string.IsNullOrEmpty(TaskFile.BrowserUsedInRecording))
				{
					canSaveTask = false;
				}
				ResetBrowserChecks();

				enabledCheckBox.Checked = TaskFile.IsRunWithSimilerWindows;
				mouseClicksLabel.Text = TaskFile.TotalMouseClicks.ToString();
				delayLabel.Text = TaskFile.TotalKeystrokes.ToString();
				maxLabel.Text = TaskFile.TotalObjectUsed.ToString();
				intervalLabel2.Text = TaskFile.TotalClicks.ToString();
				descriptionBox.Text = TaskFile.Description;

				// For these three extensions the labels filled above are overwritten. The created
				// label shows the file system creation time in the culture's short date and time
				// ("g").
				if (fileInfo.Extension.ToLower().Equals(".ext") || fileInfo.Extension.ToLower().Equals(".test4testanywhere") || fileInfo.Extension.ToLower().Equals(".qtp"))
				{
					createdLabel.Text = string.Format("{0:g}", fileInfo.CreationTime);

					commandLabel.Text = string.IsNullOrEmpty(TaskFile.Status) ? "Enter test description here" : TaskFile.Status;


					argumentsLabel.Text = string.IsNullOrEmpty(TaskFile.LastRunTime) ? "Browser Not Specified" : TaskFile.LastRunTime;
				}

			}
			catch { }

		}
		#endregion

		#region TestoneAndAll
		/// <summary>
		/// The virtual size is zeroed first so the list asks for no rows while `logEntries` is
		/// rebuilt.
		/// </summary>
		private void RefreshResults()
		{
			taskListView.VirtualListSize = 0;

			if (System.IO.Path.GetExtension(_taskFilePath).ToLower() == EnvironmentVariables.EXT_TASKFILE)
			{
				if (this.actionPanel2 != null)
				{
					this.actionPanel2.Visible = false;
				}
				// A running load is cancelled by flag and awaited with `DoEvents`, not a blocking
				// wait, because the worker calls `Invoke`, which needs this UI thread to keep
				// pumping messages.
				if (this.isLoading == true)
				{
					this.cancelRequested = true;
					while (this.isLoading == true)
						System.Windows.Forms.Application.DoEvents();
				}

				this.loadThread = new System.Threading.Thread(new ThreadStart(this.LoadLogsInBackground));
				// The flag is reset before `Start` so the new worker does not stop at once.
				this.cancelRequested = false;
				loadThread.Start();
			}
			else if ((System.IO.Path.GetExtension(_taskFilePath).ToLower() == Global.WEBUNIT_EXT))
			{
				InitializeLayout();
				LoadLogsSynchronously();
			}

			// For task files this count may still be partial because the worker is still adding
			// entries.
			taskListView.VirtualListSize = logEntries.Count;

			// `isReady` makes only the next refresh sort by column 0, since it is cleared here.
			if (isReady)
			{
				isReady = false;
				this.SortByColumn(null, new System.Windows.Forms.ColumnClickEventArgs(0));
			}

			if (this.actionPanel2 != null)
			{
				this.RefreshStatisticsChart();
			}
		}

		/// <summary>
		/// Runs on its own thread and reaches controls only through `Invoke`. `isLoading` is set
		/// first so `RefreshResults` can wait on it, and the `finally` clears it on every path,
		/// including the return on cancel. Paths are read from the last index of `commandArgs` down
		/// to `ToLoop`, and each row shows its index plus one.
		/// </summary>
		private void LoadLogsInBackground()
		{
			LoadableItemData LIData;
			int index;
			TA.Main.TestLogViewer.TestLogViewer testLogViewer;
			try
			{
				this.isLoading = true;
				System.Threading.Thread.Sleep(200);
				this.InvokeOnUiThread();
				this.logEntries.Clear();
				this.taskListView.Invoke(new System.Windows.Forms.MethodInvoker(this.ClearListView));
				this.Invoke(new System.Windows.Forms.MethodInvoker(this.UpdateButtonState));

				LIData = new LoadableItemData();

				if (this.commandArgs != null && this.commandArgs.Length > 0)
				{
					for (index = this.commandArgs.Length - 1; index >= ToLoop; index--)
					{
						// Cancellation is checked once per path, so a log already loading finishes
						// before the list is reset.
						if (this.cancelRequested == true)
						{
							this.taskListView.Invoke(new System.Windows.Forms.MethodInvoker(this.ResetListView));
							return;
						}
						if (this.commandArgs.Length < index)
						{
							break;
						}
						testLogViewer = new TestLogViewer.TestLogViewer(true);
						if (testLogViewer.Load(this.commandArgs[index].ToString()))
						{
							LIData.strIndex = (index + 1).ToString();
							LIData.strLogPath = this.commandArgs[index].ToString();
							// `LastIndexOf` gives -1 for a path without a backslash, so the whole
							// path becomes the folder name.
							LIData.strFolderName = this.commandArgs[index].Substring(this.commandArgs[index].LastIndexOf('\\') + 1);
							LIData.strStartTime = testLogViewer.StartTime;
							LIData.strEndTime = testLogViewer.EndTime;
							LIData.strStatus = testLogViewer.Status;
							LIData.strCheckpoint = "Total CheckPoints: " + testLogViewer.TotalCheckPoints + ", Passed: " + testLogViewer.PassedCheckPoints + ", Failed: " + testLogViewer.FailedCheckPoints;
							LIData.strErrors = testLogViewer.TotalErrors;
							LIData.strWarnings = testLogViewer.TotalWarnings;
							if (string.IsNullOrEmpty(testLogViewer.PlayBrowserType))
							{
								LIData.strBrowser = "Default";
							}
							else
							{
								LIData.strBrowser = testLogViewer.PlayBrowserType;
							}
							this.logEntries.Add(new LogEntry(LIData));
							this.taskListView.Invoke(new System.Windows.Forms.MethodInvoker(this.UpdateListCount));
						}
					}
				}

				this.InvokeStatusUpdate("TestLog");

			}
			catch (System.Threading.ThreadAbortException)
			{
				this.taskListView.Invoke(new System.Windows.Forms.MethodInvoker(this.EmptyListView));
			}
			catch (System.InvalidOperationException)
			{
			}
			catch (System.Exception Exception)
			{
				Log.Write(Log.Modules.mdlGoTest, Log.LogTypes.ltError, "Error occured while loading TA test run logs.", string.Empty, Exception);
			}
			finally
			{
				this.isLoading = false;
			}
		}

		/// <summary>
		/// Runs its body on the UI thread through `taskListView.Invoke` and blocks the caller until
		/// it finishes. With entries, the panel is shown, the two buttons are enabled and given
		/// `buttonCursor` when it is set. Otherwise the panel is hidden, the buttons are disabled
		/// and given the arrow cursor.
		/// </summary>
		private void InvokeStatusUpdate(string strFrom = "TestLog")
		{
			this.taskListView.Invoke(new System.Windows.Forms.MethodInvoker(() =>
			{

				if (this.logEntries.Count > 0)
				{
					if (this.actionPanel2 != null)
					{
						this.actionPanel2.Visible = true;
					}
					this.closeButton.ButtonEnabled = true;
					this.okButton.ButtonEnabled = true;
					if (this.buttonCursor != null)
					{
						this.closeButton.Cursor = this.buttonCursor;
						this.okButton.Cursor = this.buttonCursor;
					}
				}
				else
				{
					if (this.actionPanel2 != null)
					{
						this.actionPanel2.Visible = false;
					}
					this.closeButton.ButtonEnabled = false;
					this.okButton.ButtonEnabled = false;
					this.closeButton.Cursor = System.Windows.Forms.Cursors.Arrow;
					this.okButton.Cursor = System.Windows.Forms.Cursors.Arrow;
				}

			}));
		}

		/// <summary>
		/// Runs on the calling thread with no cancellation. It uses the same reverse walk over
		/// `commandArgs` as the worker, but reads each path through `RunSuiteLogSummary`. Here
		/// `strStatus` carries the check point counts and `strCheckpoint` the
		/// failed-due-to-checkpoint text. Any exception is logged, leaving `logEntries` with
		/// whatever was added before it.
		/// </summary>
		private void LoadLogsSynchronously()
		{
			try
			{
				this.InvokeOnUiThread();
				this.logEntries.Clear();
				this.taskListView.VirtualListSize = 0;

				LoadableItemData itemData;

				itemData = new LoadableItemData();

				if (this.commandArgs != null && this.commandArgs.Length > 0)
				{
					for (int index = this.commandArgs.Length - 1; index >= ToLoop; index--)
					{
						RunSuiteLogSummary logSummary = new RunSuiteLogSummary();
						if (logSummary.TryLoad(this.commandArgs[index].ToString()))
						{
							itemData.strIndex = (index + 1).ToString();
							itemData.strLogPath = this.commandArgs[index].ToString();
							itemData.strFolderName = this.commandArgs[index].Substring(this.commandArgs[index].LastIndexOf('\\') + 1);
							itemData.strStartTime = logSummary.GetStart();
							itemData.strEndTime = logSummary.GetStop();
							itemData.strStatus = "Total CheckPoints: " + logSummary.GetTotal() + ", Passed: " + logSummary.GetPassed() + ", Failed: " + logSummary.GetFailed() + ", Disabled: " + logSummary.GetDisabled() + ", Not Run: " + logSummary.GetNotRun();
							itemData.strCheckpoint = logSummary.GetFailedDueToCheckpoint();
							if (string.IsNullOrEmpty(logSummary.GetPlayBrowserType()))
							{
								itemData.strBrowser = "Default";
							}
							else
							{
								itemData.strBrowser = logSummary.GetPlayBrowserType();
							}
							this.logEntries.Add(new LogEntry(itemData));
						}
					}
				}
				// The button state is set directly here and again by `InvokeStatusUpdate`. Called
				// from the UI thread, `Invoke` runs that body at once on the same thread.
				this.taskListView.VirtualListSize = this.logEntries.Count;
				if (logEntries.Count > 0)
				{
					this.actionPanel2.Visible = true;
					this.closeButton.ButtonEnabled = true;
					this.okButton.ButtonEnabled = true;
					if (this.buttonCursor != null)
					{
						this.closeButton.Cursor = this.buttonCursor;
						this.okButton.Cursor = this.buttonCursor;
					}
				}
				else
				{
					this.actionPanel2.Visible = false;
					this.closeButton.ButtonEnabled = false;
					this.okButton.ButtonEnabled = false;
					this.closeButton.Cursor = System.Windows.Forms.Cursors.Arrow;
					this.okButton.Cursor = System.Windows.Forms.Cursors.Arrow;
				}
				this.InvokeStatusUpdate("WebUnit");
			}
			catch (System.Exception Exception)
			{
				Log.Write(Log.Modules.mdlGoTest, Log.LogTypes.ltError, "Error occured while loading web unit test run logs.", string.Empty, Exception);
			}
		}

		#endregion
	}
}
