using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using Automation.EventWatcherLibrary.Triggers;
using TA.Main.EventWatcher;
using TA.AATMSIntegration;
using System.Xml;
using System.Xml.XPath;
using CustomControls = TA.CustomControls;

namespace TA.Main
{
	public partial class frmMain : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{

		#region COLUMN REARRANGE
		/// <summary>
		/// This will load the passed task file to the list
		/// </summary>
		/// <param name="index">index of the task to be read</param>
		private void LoadTaskDetails(int index)
		{
			try
			{
				string fileName = Path.GetExtension(taskItems[index].Path);
				Automation.Core.TaskModel.Task task = new Automation.Core.TaskModel.Task(taskItems[index].Path, Automation.Core.Shared.Enums.TaskOpenModes.ReadOnly);
				string name = Path.GetFileName(taskItems[index].Path);
				taskItems[index].Name = name;

				//load data
				switch (Path.GetExtension(taskItems[index].Path).ToLower())
				{
					case Logger.XLSP_JSON_EXTENSION:
						taskItems[index].Type = "Integration Test";
						break;
					case Logger.TSTP_EXTENSION:
						taskItems[index].Type = "Test";
						break;
					case Logger.VDOP_EXTENSION:
						taskItems[index].Type = "Desktop Recording";
						break;
					case Logger.CDRP_EXTENSION:
						taskItems[index].Type = "BDD UI Scenario";
						break;
					case Logger.CDOP_EXTENSION:
						taskItems[index].Type = "BDD API Scenario";
						break;
					default:
						Formatting.FileDetailFormatter reader = new Formatting.FileDetailFormatter();
						taskItems[index].Type = reader.getDiagramType(taskItems[index].Path);
						break;
				}

				// This runs after the switch, so task files always show "BPT" whatever the switch
				// set.
				if (Path.GetExtension(taskItems[index].Path).ToLower() == Automation.Common.EnvironmentVariables.EXT_TASKFILE)
				{
					taskItems[index].Type = "BPT";
				}
				// A task that opened with an error still gets Loaded set, so it is marked Invalid
				// and not reopened on every redraw.
				if (string.IsNullOrEmpty(task.LastErrorMessage))
				{
					switch (task.Properties.RepeatType)
					{
						// A RepeatType outside 0 to 3 leaves Schedule unchanged.
						case 0:
							taskItems[index].Schedule = "No Repeat";
							break;
						case 1:
							taskItems[index].Schedule = "Repeats for recurrence of " + task.Properties.RepeatTimes + " times";
							break;
						case 2:
							taskItems[index].Schedule = "Repeats Infinite";
							break;
						case 3:
							taskItems[index].Schedule = "Repeats for duration of recurrence of " + task.Properties.RepeatTimes + " mins";
							break;
					}

					// "Task Created" is shown as a blank status.
					if (string.IsNullOrEmpty(task.Properties.Status) || task.Properties.Status.Equals("Task Created"))
					{
						taskItems[index].Status = string.Empty;
					}
					else
					{
						taskItems[index].Status = task.Properties.Status;
					}

					// A stored "False" means the task has never run, so the column stays blank.
					if (string.IsNullOrEmpty(task.Properties.LastRunTime) || task.Properties.LastRunTime.Equals("False"))
					{
						taskItems[index].LastRun = string.Empty;
					}
					else
					{
						taskItems[index].LastRun = task.Properties.LastRunTime.ToString();
					}

					// Add Descriptions ,Created At, Last Run, File Size
					taskItems[index].Description = task.Properties.Description;

					// The created time uses the same "False" rule as the last run.
					if (string.IsNullOrEmpty(task.Properties.Created) || task.Properties.Created.Equals("False"))
					{
						taskItems[index].CreatedAt = string.Empty;
					}
					else
					{
						taskItems[index].CreatedAt = task.Properties.Created;
					}

					taskItems[index].Duration = task.Properties.RunDuration;
					// Taskfile record and replay
					taskItems[index].TotalClicks = Convert.ToString(task.Properties.TotalClicks);

					System.IO.FileInfo fileInformation = new System.IO.FileInfo(taskItems[index].Path);
					if (fileInformation.Length > 0)
					{
						// The size is shown in KB with one decimal, e.g. 1536 bytes gives "1.5KB".
						// An empty file leaves Size unchanged.
						Decimal kbSize = (Decimal)fileInformation.Length / 1024;
						taskItems[index].Size = kbSize.ToString("0.0") + "KB";
					}
					// A ReplaySpeedType outside 0 to 2 leaves ReplaySpeed unchanged.
					switch (task.Properties.ReplaySpeedType)
					{
						case 0:
							taskItems[index].ReplaySpeed = "Recorded";
							break;
						case 1:
							taskItems[index].ReplaySpeed = "Multiply by";
							break;
						case 2:
							taskItems[index].ReplaySpeed = "Sleep for msec";
							break;
					}
					//Update Hotkeys if any to column
					taskItems[index].HotKey = GetHotKeyForTask(taskItems[index].Path);
					//Update Trigger/scedules if any to column
					taskItems[index].Triggers = ScheduleMethods.GetScheduleDescriptionByTaskPath(taskItems[index].Path);
					//Task is loaded
					taskItems[index].Loaded = true;
					taskItems[index].Invalid = false;
					task.Close();
				}
				else
				{
					//Invalid file format
					taskItems[index].Invalid = true;
					taskItems[index].Loaded = true;
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged. Loaded stays false if the failure came before it was
				// set, so the row is read again on its next request.
				Automation.Common.Log.Write(Automation.Common.Log.Modules.DefaultModule, Automation.Common.Log.LogTypes.Error, "Error encountered at LoadTaskFileInfoToList()", string.Empty, ex);
			}
		}

		/// <summary>
		///  This method populates the task file list when the virtual list view requests for specific items
		/// </summary>
		/// <param name="sender">takefilelist view</param>
		/// <param name="e"> event notifies the virtual list view for the specific para items to show</param>
		private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			try
			{
				if (e.ItemIndex < 0)
				{
					return;
				}
				if (taskItems == null)
				{
					return;
				}
				// The row is only filled while the item list and the list view agree on the row
				// count, as when VirtualListSize is briefly 0 during a column reload.
				if (taskItems.Count != taskListView.Items.Count)
				{
					return;
				}
				string fileType = Path.GetExtension(taskItems[e.ItemIndex].Path);
				// Each row is read from disk once, on its first request, and the loader is chosen
				// by the extension of the item's Name. Every loader is expected to set Loaded, or
				// the file is read again on each redraw.
				if (!taskItems[e.ItemIndex].Loaded)
				{
					//Update the properties of the task with table items
					if (Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.XLSP_JSON_EXTENSION) ||
						Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.TSTP_EXTENSION) ||
						Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.TDOP_EXTENSION))
					{
						LoadTaskProperties(e.ItemIndex);
					}
					else if (Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.CDOP_EXTENSION))
					{
						LoadReportFileInfo(e.ItemIndex);
					}
					else if (Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.VDOP_EXTENSION) || Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Automation.Common.EnvironmentVariables.EXT_TASKFILE) || Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.VDOP_EXTENSION) || Path.GetExtension(taskItems[e.ItemIndex].Name).ToLower().Equals(Logger.VDO_EXTENSION))
					{
						LoadTaskDetails(e.ItemIndex);
					}
					else
					{
						LoadFileInfo(e.ItemIndex);
					}
				}

				if (columnNames.Length == 0)
				{
					LoadColumns();
				}

				//Load the sub items of the row
				if (e.Item == null)
				{
					if (taskItems.Count > e.ItemIndex)
					{
						e.Item = new ListViewItem(taskItems[e.ItemIndex].Name);
					}
					else
					{
						e.Item = CreateEmptyItem();
					}
				}
				else
				{
					e.Item.Text = taskItems[e.ItemIndex].Name;
				}
				// Element 0 of columnNames is the first column, shown as the item's own text, so
				// the loop starts at 1 and adds one sub item per further entry in order. An entry
				// that matches no case adds nothing, which shifts every later value one column to
				// the left.
				for (int i = 0; i < columnNames.Length - 1; i++)
				{
					switch (columnNames[i + 1])
					{
						case LanguageInfoCollector.C_NAME:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].Name);
							break;
						case LanguageInfoCollector.C_TYPE:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].Type);
							break;
						case LanguageInfoCollector.C_DESCRIPTION:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].Description);
							break;
						case LanguageInfoCollector.C_CREATED_AT:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].CreatedAt);
							break;
						case LanguageInfoCollector.C_LAST_RUN:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].LastRun);
							break;
						case LanguageInfoCollector.C_DURATION:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].Duration);
							break;
						case LanguageInfoCollector.C_TOTAL_CLICKS:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].TotalClicks);
							break;
						case LanguageInfoCollector.C_SIZE:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].Size);
							break;
						case LanguageInfoCollector.C_DELAYS:
							e.Item.SubItems.Add(Convert.ToString(taskItems[e.ItemIndex].ReplaySpeed));
							break;
						case LanguageInfoCollector.C_HOTKEYS:
							e.Item.SubItems.Add(Convert.ToString(taskItems[e.ItemIndex].HotKey));
							break;
						case LanguageInfoCollector.C_TRIGGERS:
							e.Item.SubItems.Add(Convert.ToString(taskItems[e.ItemIndex].Triggers));
							break;
						case LanguageInfoCollector.C_STATUS:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].Status);
							break;
						case LanguageInfoCollector.C_SERVER_DETAILS:
							e.Item.SubItems.Add(taskItems[e.ItemIndex].ServerDetails);
							break;
					}
				}
			}
			catch
			{
				// Any failure still hands the list an item, with a blank row that has the same
				// columns.
				e.Item = CreateEmptyItem();
			}
		}

		/// <summary>
		/// This will add the columns to the task files list column when requested
		/// </summary>
		/// <returns>listviewitem containing sunitems of the null row</returns>
		private ListViewItem CreateEmptyItem()
		{
			ListViewItem item1;
			int i;
			// The blank row follows the same column rule as OnRetrieveVirtualItem, one empty sub
			// item per known column after the first, so it lines up with filled rows.
			item1 = new ListViewItem(string.Empty);
			for (i = 0; i < columnNames.Length - 1; i++)
			{
				switch (columnNames[i + 1])
				{
					case LanguageInfoCollector.C_NAME:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_TYPE:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_DESCRIPTION:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_CREATED_AT:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_LAST_RUN:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_DURATION:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_TOTAL_CLICKS:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_SIZE:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_DELAYS:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_HOTKEYS:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_TRIGGERS:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_STATUS:
						item1.SubItems.Add(string.Empty);
						break;
					case LanguageInfoCollector.C_SERVER_DETAILS:
						item1.SubItems.Add(string.Empty);
						break;
				}
			}
			return item1;
		}

		/// <summary>
		/// This will open the columns chooser window when the load columns is clicked
		/// </summary>
		private void OnConfigureColumns(object sender, System.EventArgs e)
		{
			try
			{
				List<string> colNames = new List<string>();
				DisplayColumns objDispCol = new DisplayColumns();
				colNames = objDispCol.GetColurmList();
				for (int index1 = 0; index1 < colNames.Count; index1++)
				{
					// Each entry starts with the column header before the first pipe. Only entries
					// whose header matches a live column get that column's current width, so the
					// chooser opens with the widths the user sees.
					CurrentColumnIndex = colNames[index1].Substring(0, colNames[index1].IndexOf(Logger.PIPE_SYMBOL));
					for (int index2 = 0; index2 < taskListView.Columns.Count; index2++)
					{
						if (taskListView.Columns[index2].Text.Equals(CurrentColumnIndex))
						{
							string[] arColValus = colNames[index1].Trim().Split(new Char[] { '|' });
							// The part after the pipe holds the width before '@', and the value
							// after it is kept, in the form LoadColumns reads.
							string[] arWidths = arColValus[1].Trim().Split(new Char[] { '@' });
							arWidths[0] = taskListView.Columns[index2].Width.ToString();
							colNames[index1] = arColValus[0] + Logger.PIPE_SYMBOL + arWidths[0] + "@" + arWidths[1];
							break;
						}
					}
				}
				var chooseColumns = new frmColumn(colNames);
				chooseColumns.ShowDialog();

				// The list is rebuilt only when this flag is set after the dialog closes.
				if (chooseColumns.BtnCancelFlag)
				{
					// The list is emptied before LoadColumns so that no rows are requested while
					// the column layout changes. The size is then set back to taskItems.Count.
					taskListView.VirtualListSize = 0;

					this.LoadColumns();
					taskListView.VirtualListSize = taskItems.Count;
					ShrinkLastColumn();
				}
			}
			catch (Exception ex)
			{
				Automation.Common.Log.Write(Automation.Common.Log.Modules.DefaultModule, Automation.Common.Log.LogTypes.Error, "Error encountered at OnLoadColumns()", string.Empty, ex);
			}
		}
		#endregion

		#region Hot Key Functions

		/// <summary>
		/// This will return the Hot key registered for the given task file
		/// </summary>
		/// <param name="taskFilePath">file path of the task</param>
		/// <returns>hot key string of the task</returns>
		public string GetHotKeyForTask(string taskFilePath)
		{
			string hotKey = string.Empty;
			try
			{
				// With no path or no triggers, an empty key is returned without a lookup.
				if (string.IsNullOrEmpty(taskFilePath) || triggers == null)
				{
					return hotKey;
				}
				string appPath = Automation.Common.Routines.GetApplicationPath();
				// Hotkey triggers are looked up by the path relative to the application folder,
				// e.g. "C:\App" and "C:\App\Tasks\a.x" give "Tasks\a.x". A path shorter than the
				// application path throws and is logged, which returns an empty key.
				string name = taskFilePath.Substring(appPath.Length + 1);
				ITrigger[] trigger = triggers.GetCollection(TriggerType.HOTKEY, name);
				if (trigger != null && trigger.Length > 0)
				{
					// Only the first hotkey trigger is used when several match.
					HotKeyTrigger hotTrigger = (HotKeyTrigger)trigger[0];
					return hotTrigger.Key;
				}
			}
			catch (Exception ex)
			{
				//Just log this message we dont have to throw this exception causes app to freeze, Exception will occur when loading virtual list view items
				Automation.Common.Log.Write(Automation.Common.Log.Modules.DefaultModule, Automation.Common.Log.LogTypes.Error, "Error @GetHotKeyForTask", string.Empty, ex);
			}
			return hotKey;
		}

		#endregion

		#region Menu Option Methods

		/// <summary>
		/// This will open the selected task file in the task list
		/// </summary>
		private void OnOpenSelectedTask(object sender, System.EventArgs e)
		{
			try
			{
				if (taskListView.Items.Count <= 0)
				{
					return;
				}
				// With several rows selected, only the first selected row is opened.
				if (taskListView.SelectedIndices.Count <= 0)
				{
					return;
				}
				//Path to the Selected Task File
				String taskFilePath = taskItems[taskListView.SelectedIndices[0]].Path;
				// A file that no longer exists is ignored without a message.
				if (File.Exists(taskFilePath) == true)
				{
					// Task files and VDOP files are opened as a copy. Every other type only shows
					// a message.
					if (Path.GetExtension(taskFilePath).ToLower() == Automation.Common.EnvironmentVariables.EXT_TASKFILE)
					{
						OpenTaskAsCopy(taskFilePath, Automation.Common.EnvironmentVariables.EXT_TASKFILE);
						return;
					}
					string taskFileExtn = Path.GetExtension(taskFilePath).ToLower();
					switch (taskFileExtn)
					{
						case Logger.VDOP_EXTENSION:
							OpenTaskAsCopy(taskFilePath, Logger.VDOP_EXTENSION);
							break;
						default:
							MessageBox.Show(string.Format("Cannot Play the selected file\nOpen valid {0} file in {1}", Automation.Common.EnvironmentVariables.EXT_TASKFILE, "TestAnywhere"), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Automation.Common.Log.Write(Automation.Common.Log.Modules.DefaultModule, Automation.Common.Log.LogTypes.Error, "Error encountered at OnMenuToolsPlayTask()", string.Empty, ex);
			}
		}
		#endregion
	}
}
