/*
 * Loads the operating system's scheduled tasks through a shared Schedule object, keeps those whose
 * task file belongs to this installation and has a product extension, and turns each into a
 * ScheduleInfo record. GetAllSchedulesFromSystem parses each task's pipe-separated data and splits
 * the records into date-time schedules (static, shared) and start, logon and idle schedules (per
 * instance). GetSchedulesForDate and IsScheduleValidForDate then work out which date-time
 * schedules fire on a given day, applying the file or folder filter of the currently selected tab.
 * The filters, the selected tab and DateTimeSchedules are static, so every instance sees the same
 * values. GetSchedulesForDate returns null until GetAllSchedulesFromSystem has run, and again
 * after ResetControls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;
using Automation.EventWatcherLibrary.Schedules;

namespace TA.Main.EventWatcher
{
    /// <summary>
    /// Static filter state and static helpers are shared process-wide, while SystemSchedules and
    /// m_schedulePath belong to each instance.
    /// </summary>
    public class ScheduleMethods
    {
        #region Schedule Methods and Triggers

        /// <summary>
        /// Decides which of the two filter sets below IsFilteredTask reads.
        /// </summary>
        public static TpScheduleType SelectedTabScheduleType = TpScheduleType.tpDateTime;

        public static TaskFilterType FilterTypeDateTime = TaskFilterType.All;
        /// <summary>
        /// Semicolon-separated full paths, each compared exactly against m_schedulePath plus a
        /// schedule's relative task path.
        /// </summary>
        public static string FilterFilesDateTime = string.Empty;
        /// <summary>
        /// Compared exactly against the folder part of m_schedulePath plus the relative task path.
        /// </summary>
        public static string FilterFolderDateTime = string.Empty;

        public static TaskFilterType FilterTypeSystem = TaskFilterType.All;
        public static string FilterFilesSystem = string.Empty;
        public static string FilterFolderSystem = string.Empty;

        /// <summary>
        /// Replaced on every GetAllSchedulesFromSystem call and set to null by ResetControls, so
        /// readers must handle null.
        /// </summary>
        public static ScheduleInfo[] DateTimeSchedules = null;
        public ScheduleInfo[] SystemSchedules = null;

        /// <summary>
        /// One Schedule object serves all instances and the static methods.
        /// </summary>
        private static Schedule sche = new Schedule();
        private string m_schedulePath = string.Empty;

        public static ToolTip ScheduleToolTip = new ToolTip();

        /// <summary>
        /// The quoted parts are literals, so the date and time are joined by the text &lt;DJ&gt;;
        /// GetAllSchedulesFromSystem uses it to rebuild a time of day on a fixed date.
        /// </summary>
        public static string DateTimeFormat = "yyyy'-'MM'-'dd'<DJ>'HH':'mm':'ss";
        public static string DateFormat = "yyyy'-'MM'-'dd";

        /// <summary>
        /// Static initializers read the current culture once, when the type is first used; a later
        /// culture change does not update these patterns.
        /// </summary>
        public static string SystemDateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        public static string SystemTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
        public static string SystemDateTimeFormat = SystemDateFormat + " " + SystemTimeFormat;

        public delegate void OnSchedulesModifiedHandler();
        public event OnSchedulesModifiedHandler OnSchedulesModified;

        public ScheduleMethods()
        {
            // Prefix that turns a relative task path back into the full path the filters hold.
            m_schedulePath = Routines.GetApplicationPath() + Path.DirectorySeparatorChar + Routines.GetProductName(false);
        }

        /// <summary>
        /// Checks run from cheapest to costliest and any failure returns false: the validity
        /// window, the tab filter, past dates, the trigger lookup, then the rule for the trigger
        /// type. Start, logon and idle schedules never count as firing on a date.
        /// </summary>
        public bool IsScheduleValidForDate(ScheduleInfo scheduleInfo, DateTime dateToValidate)
        {
            bool isValidDate = false;
            // Compares full date-times, so the time part of the start and end dates matters here.
            if (dateToValidate < scheduleInfo.startDate || dateToValidate > scheduleInfo.endDate) // not in validity
            {
                return isValidDate;
            }

            if (!IsFilteredTask(scheduleInfo.relativeTaskPath))
            {
                return isValidDate;
            }

            System.DateTime currDateTime = System.DateTime.Now; // hold current date&time
            if (dateToValidate.Date < currDateTime.Date)
            {
                return isValidDate;
            }
            // Today counts only if the schedule's time of day is still ahead; at 14:00 a 14:00
            // schedule is already past.
            if (dateToValidate.Date == currDateTime.Date &&
                scheduleInfo.scheduleTime.TimeOfDay <= currDateTime.TimeOfDay)
            {
                return isValidDate;
            }

            Trigger trigger = sche.getScheduleDataByName(scheduleInfo.scheduleName);
            // A missing trigger reloads the cached schedule lists; this date is still reported as
            // not firing.
            if (trigger == null) // unable to read trigger information
            {
                GetAllSchedulesFromSystem();
                return isValidDate;
            }

            switch (scheduleInfo.scheduleType)
            {
                case ScheduleType.LogOn:// not actual DateTime schedules
                case ScheduleType.ComputerIdle:
                case ScheduleType.ComputerStarts:
                break;
                case ScheduleType.OneTimeOnly:
                RunOnceTrigger runOnce = (RunOnceTrigger)trigger;
                if (dateToValidate.Date == runOnce.BeginDate)
                {
                    isValidDate = true;
                }
                break;
                case ScheduleType.Monthly:
                // Holds the two-digit month number, e.g. "03" for March, looked up in the text
                // form of the trigger's Months.
                string dayofmonth = dateToValidate.ToString("MM");
                MonthlyTrigger monthly = (MonthlyTrigger)trigger;
                string months = monthly.Months.ToString();
                if (!months.Contains(dayofmonth)) // not one of its months
                {
                    break;
                }

                // GetDayOfMonth returns 0 when the data can't be read, and no date has day 0, so
                // the schedule then never fires.
                int ideDayOfMonth = GetDayOfMonth(scheduleInfo.scheduleName);                
                if (dateToValidate.Day != ideDayOfMonth)
                {
                    break;
                }
                
                isValidDate = true;
                break;
                case ScheduleType.MonthlyDOW:
                dayofmonth = dateToValidate.ToString("MM");
                MonthlyDOWTrigger monthlyDOW = (MonthlyDOWTrigger)trigger;
                months = monthlyDOW.Months.ToString();
                if (months.Contains(dayofmonth))
                {
                    int schWeek = monthlyDOW.WhichWeeks;
                    string schWeekDay = monthlyDOW.WeekDays.ToString();
                    DayOfWeek dowSchedule = DayOfWeek.Sunday;
                    // Picks the DayOfWeek whose name equals the trigger's weekday text; with no
                    // match the loop ends on Saturday.
                    for (int i=0; i<7;i++)
                    {
                        dowSchedule = (DayOfWeek)i;
                        if(dowSchedule.ToString().Equals(schWeekDay))
                            break;
                    }

                    DateTime schScheduleDate = GetMonthlyDOWDate(dateToValidate, schWeek, dowSchedule);
                    // GetMonthlyDOWDate returns a date at midnight, so only a dateToValidate with
                    // no time part can match.
                    if (dateToValidate == schScheduleDate)
                    {
                        isValidDate = true;
                    }
                }
                break;
                case ScheduleType.Daily:
                DailyTrigger dailyTrigger = (DailyTrigger)trigger;
                DateTime beginDate = trigger.BeginDate.Date;
                int intervalDays = dailyTrigger.DaysInterval;
                // An interval of one day fires every day, so the begin-date arithmetic is skipped.
                if (intervalDays == 1)
                {
                    isValidDate = true;
                    break;
                }
                // Only whole-day differences divide evenly: begin Jan 1, interval 3, Jan 7 gives 6
                // days and 6 % 3 == 0, so it fires. A time part on dateToValidate makes the
                // difference fractional and it does not match; an interval of 0 gives NaN, which
                // also does not match.
                double days = (dateToValidate - beginDate).TotalDays;
                if (days % intervalDays == 0)
                {
                    isValidDate = true;
                }
                break;
                case ScheduleType.Weekly:
                WeeklyTrigger weeklyTrigger = (WeeklyTrigger)trigger;
                string weekdays = weeklyTrigger.WeekDays.ToString();
                if (!weekdays.Contains(dateToValidate.DayOfWeek.ToString()))
                {
                    break;
                }
                int weeklyInterval = weeklyTrigger.WeeksInterval;
                // Week numbers restart each year, so the interval test runs against the week of
                // the year, not weeks counted from the begin date.
                int weekOfCurrDate = GetWeekNumber(dateToValidate);
                
                // With an interval of 2, week 10 fires and week 11 does not; the integer modulo
                // throws if the interval is 0.
                if (weekOfCurrDate % weeklyInterval != 0)
                {
                    break;
                }
                isValidDate = true;
                break;
            }
            return isValidDate;
        }

        /// <summary>
        /// Finds the i-th weekday k of curDate's month at midnight. The first step moves from the
        /// 1st to the first k: if the 1st is a Wednesday (3) and k is Monday (1), then 1 &lt; 3
        /// gives 7 + (1 - 3) = 5 days, landing on the 6th.
        /// </summary>
        DateTime GetMonthlyDOWDate(DateTime curDate, int i, DayOfWeek k)
        {
            int month = default(int);
            month = curDate.Month;
            curDate = new DateTime(curDate.Year, curDate.Month, 1);
            curDate = curDate.AddDays(((k < curDate.DayOfWeek ? 7 : 0) + (((int)k) - (int)curDate.DayOfWeek)));
            // Each later occurrence adds whole weeks: the third Monday is the first Monday plus 14
            // days.
            if (i > 1) curDate = curDate.AddDays((i - 1) * 7);
            // A fifth occurrence that runs into the next month steps back one week, so 5 gives the
            // last such weekday of the month.
            if (i == 5 && curDate.Month != month)
                curDate = curDate.AddDays(-7);
            return curDate;                    
         }

        /// <summary>
        /// With CalendarWeekRule.FirstDay, week 1 starts on Jan 1 and each Sunday starts a new
        /// week; if Jan 1 is a Thursday, Sunday Jan 4 is in week 2.
        /// </summary>
        public static int GetWeekNumber(DateTime dtPassed)
        {
            CultureInfo ciCurr = CultureInfo.CurrentCulture;
            int weekNum = ciCurr.Calendar.GetWeekOfYear(dtPassed, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            return weekNum;
        }

        /// <summary>
        /// Reads the monthly schedule's second field as a bit mask of days, one bit per day, and
        /// returns the number of the highest set day. For example 16 is 2^4, giving day 5; for 5
        /// (days 1 and 3) the log is about 2.32, truncated to 2, giving day 3.
        /// </summary>
        public int GetDayOfMonth(string scheduleName)
        {
            int day = 0;

            string[] schData = sche.GetMonthlyScheduleData(scheduleName).Split('|');
            // Fewer than five fields, or a second field that isn't a number, leaves the result at
            // 0.
            if (schData.Length > 4)
            {
                long modalDays = -1;
                if (long.TryParse(schData[1], out modalDays))
                {
                    // now convert to long from power of 2
                    modalDays = (long)Math.Log(modalDays, 2);
                    day = (int)(modalDays + 1);
                }
            }
            return day;
        }

        /// <summary>
        /// True when the schedule passes the filter of the selected tab; an empty relative path
        /// never passes.
        /// </summary>
        public bool IsFilteredTask(string relativeTaskPath)
        {
            bool isFiltered = false;
            if (string.IsNullOrEmpty(relativeTaskPath))
            {
                return isFiltered;
            }

            // Rebuilds the full path, because the filter lists hold full paths.
            string schTaskRelPath = m_schedulePath + relativeTaskPath;

            TaskFilterType filter;
            string[] taskPaths;
            string folderPath = string.Empty;

            if (SelectedTabScheduleType == TpScheduleType.tpDateTime)
            {
                filter = FilterTypeDateTime;
                taskPaths = FilterFilesDateTime.Split(';');
                folderPath = FilterFolderDateTime;
            }
            else // tpSystem
            {
                filter = FilterTypeSystem;
                taskPaths = FilterFilesSystem.Split(';');
                folderPath = FilterFolderSystem;
            }

            switch (filter)
            {
                case TaskFilterType.All:
                isFiltered = true;
                break;

                case TaskFilterType.Files: // filter file paths
                // An exact, case-sensitive match against one of the listed paths; an empty filter
                // string splits to one empty entry, which matches nothing.
                isFiltered = taskPaths.Contains(schTaskRelPath);
                break;

                case TaskFilterType.Folder:
                // relativeTaskPath starts with a separator, so LastIndexOf always finds one here;
                // the folder is everything before the file name.
                string schFolderPath = schTaskRelPath.Substring(0, schTaskRelPath.LastIndexOf(Path.DirectorySeparatorChar));
                if (schFolderPath == folderPath)
                {
                    isFiltered = true;
                }
                break;
            }
                        
            return isFiltered;
        }        

        /// <summary>
        /// Returns null when no schedules are loaded, otherwise the possibly empty set that fires
        /// on currentDate.
        /// </summary>
        public ScheduleInfo[] GetSchedulesForDate(DateTime currentDate)
        {
            ScheduleInfo[] schInfo = null;
            if(DateTimeSchedules!=null)
            {
                // Where holds the array it was given, so a reload started inside
                // IsScheduleValidForDate affects later calls, not this enumeration.
                schInfo = DateTimeSchedules.Where(sch =>
                currentDate >= sch.startDate && // task is valid for current date
                currentDate <= sch.endDate && IsScheduleValidForDate(sch, currentDate)).ToArray();
            }
            return schInfo;
        }

        /// <summary>
        /// Maps status codes to display text; codes 2, 3, unknown values and null all give the NA
        /// text, and every path assigns a value.
        /// </summary>
        public static string GetScheduleStatusText(string scheduleStatus)
        {
            string slStatus = null;
            switch (scheduleStatus)
            {
                case "Initiated":
                slStatus = SystemScheduleStatus.QUEUED;
                break;

                case "0":
                slStatus = SystemScheduleStatus.READY;
                break;

                case "1":
                slStatus = SystemScheduleStatus.RUNNING;
                break;

                case "2":
                case "3":
                default:
                slStatus = SystemScheduleStatus.NA;
                break;

                case "4":
                slStatus = SystemScheduleStatus.OTHEREXECUTING;
                break;

                case "5":
                slStatus = SystemScheduleStatus.STARTED;
                break;

                case "6":
                slStatus = SystemScheduleStatus.COMPLETED;
                break;

                case "7":
                slStatus = SystemScheduleStatus.NOTCOMPLETED;
                break;
            }
            return slStatus;
        }

        /// <summary>
        /// Returns the label that replaces the $variable placeholder in a schedule's status text;
        /// extensions are compared with exact case.
        /// </summary>
        public static string GetFileTypeFromFilePath(string filepath)
        {
            string fileType = string.Empty;
            switch (Path.GetExtension(filepath))
            {
                case EnvironmentVariables.EXT_ZIP:
                fileType = "TestPackage.LCASE";
                break;
                case EnvironmentVariables.EXT_TEST:
                fileType = "Test.LCASE";
                break;
                case EnvironmentVariables.EXT_REPORT:
                fileType = "Report.LCASE";
                break;
                case EnvironmentVariables.EXT_SETPRODUCT:
                fileType = "Settings.LCASE";
                break;
                case EnvironmentVariables.EXT_IDEAS:
                case EnvironmentVariables.EXT_ENCRYPTEDIDEAS:
                fileType = "PlanBuildSchedulerFile";
                break;
                default:
                fileType = "File.LCASE";
                break;
            }
            // The task-file check runs after the switch and overrides its result for that
            // extension.
            if (Path.GetExtension(filepath) == EnvironmentVariables.EXT_TASKFILE)
            {
                fileType = "Task.LCASE";
            }
            return fileType;
        }

        /// <summary>
        /// Rebuilds both schedule lists from the system's scheduled tasks; a task is skipped if its
        /// data has fewer than ten fields, its path is outside this installation, its relative path
        /// contains "#", or its extension is not a product extension.
        /// </summary>
        public void GetAllSchedulesFromSystem()
        {
            int iScheduleCount = 0;
            DateTime dtDatetime = default(DateTime), minDateTime = DateTime.MinValue;
            Schedule objSchedule = new Schedule();
            string strApplicationPath = Routines.GetApplicationPath();

            string[] ScheduleNames = sche.GetScheduleList();
            ScheduleInfo[] arrAllSchedINFOs = null;
            try
            {
                if (ScheduleNames != null)
                {
                    // Sized for every task, but the counter advances only when a record is kept,
                    // so a skipped task's slot is reused by the next one; slots that are never
                    // filled keep a null scheduleName and are dropped in the second block.
                    arrAllSchedINFOs = new ScheduleInfo[ScheduleNames.Length];
                    foreach (string scheduleName in ScheduleNames)
                    {
                        string schedData = sche.GetScheduleData(scheduleName);

                        string[] strGroupParams = schedData.Split('|');// split data to prepare the schedule info

                        if (strGroupParams.Length < 10)
                        {
                            continue;
                        }

                        // Field 5 is the task's parameter text; when no task path can be read from
                        // it, field 4 is used as the path.
                        strGroupParams[5] = strGroupParams[5].Replace(" --new", string.Empty);
                        string strTaskPath = sche.GetTaskPathFromParameter(strGroupParams[5]);
                        if (string.IsNullOrEmpty(strTaskPath))
                        {
                            strTaskPath = strGroupParams[4];
                        }

                        if (!strTaskPath.StartsWith(strApplicationPath))
                        {
                            continue;// the schedule does not belong to the same installation of this product
                        }

                        string relTaskPath = Routines.ConvertToRelativePath(strTaskPath);
                        if (relTaskPath.IndexOf("#") >= 0)
                        {
                            continue;
                        }
                        // Cuts the relative path at its first separator so the stored path starts
                        // with one; IsFilteredTask's folder case depends on that.
                        relTaskPath = relTaskPath.Substring(relTaskPath.IndexOf(Path.DirectorySeparatorChar));
                        arrAllSchedINFOs[iScheduleCount].relativeTaskPath = relTaskPath;

                        string strExtension = System.IO.Path.GetExtension(relTaskPath).ToLower();
                        string[] arrProductExtensions = Routines.GetProductExensions();
                        if (!arrProductExtensions.Contains(strExtension))
                        {
                            continue;// only for product files
                        }
                        arrAllSchedINFOs[iScheduleCount].taskName = Path.GetFileName(relTaskPath);                        

                        string strTaskType = sche.GetScheduleType(scheduleName);

                        // Contains tests run in this order; if none matches, the field keeps its
                        // current value, which is Select for a fresh slot, and such a record goes
                        // into the date-time list.
                        if (strTaskType.Contains("MSTASK_TASK_TRIGGER_DAILY"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.Daily;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_WEEKLY"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.Weekly;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_MONTHLY"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.Monthly;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_MONTH_DAY_OF_WEEK"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.MonthlyDOW;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_TIME"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.OneTimeOnly;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_BOOT"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.ComputerStarts;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_LOGON"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.LogOn;
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_IDLE"))
                        {
                            arrAllSchedINFOs[iScheduleCount].scheduleType = ScheduleType.ComputerIdle;
                        }
                                        
                        arrAllSchedINFOs[iScheduleCount].scheduleName = scheduleName; // validatition not needed. already existing schedule

                        // DateTime schedules will appear in Events tab. Other schedules will go in Schedules tab.

                        if (DateTime.TryParseExact(strGroupParams[2].Substring(0, strGroupParams[2].LastIndexOf(' ')), SystemDateTimeFormat,
                        CultureInfo.CurrentCulture, DateTimeStyles.None, out dtDatetime))
                        {
                            arrAllSchedINFOs[iScheduleCount].startDate = dtDatetime;
                        }

                        // A failed parse leaves MinValue, and that, like a real 0001-01-01 date,
                        // becomes MaxValue, meaning the schedule has no end date.
                        DateTime.TryParseExact(strGroupParams[7], SystemDateFormat, CultureInfo.CurrentCulture,
                            DateTimeStyles.None, out dtDatetime);
                        if (dtDatetime.ToShortDateString() == minDateTime.ToShortDateString())
                        {
                            dtDatetime = DateTime.MaxValue;
                        }
                        arrAllSchedINFOs[iScheduleCount].endDate = dtDatetime;

                        arrAllSchedINFOs[iScheduleCount].description = strGroupParams[3];
                        arrAllSchedINFOs[iScheduleCount].status = GetScheduleStatusText(strGroupParams[1]);

                        string fileType = GetFileTypeFromFilePath(strTaskPath);
                        // GetScheduleStatusText never returns null, so Replace can be called
                        // directly; for example a test file's status gets "test.lcase".
                        arrAllSchedINFOs[iScheduleCount].status = arrAllSchedINFOs[iScheduleCount].status.Replace("$variable", fileType.ToLower());

                        string strSystemScheduleType = string.Empty;

                        if (strTaskType.Contains("MSTASK_TASK_TRIGGER_BOOT"))
                        {
                            strSystemScheduleType = "When computer starts";
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_LOGON"))
                        {
                            strSystemScheduleType = "When Task Logs on (LOGON)";
                        }
                        else if (strTaskType.Contains("MSTASK_TASK_TRIGGER_IDLE"))
                        {
                            string ideDuration = String.Empty;
                            // The idle duration in minutes is the second field of the idle data,
                            // and stays empty if that field is absent.
                            string[] strIdleData = objSchedule.GetIdleScheduleData(scheduleName).Split ('|');
                            if(strIdleData.Length > 1)
                            {
                                ideDuration = strIdleData[1];
                            }
                            strSystemScheduleType = "Task is on Idle state for [" + ideDuration + "] minutes";
                            arrAllSchedINFOs[iScheduleCount].description = "Condition is not set. For more information go to Events tab";
                        }
                        else if (DateTime.TryParseExact(strGroupParams[0], SystemDateTimeFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out dtDatetime))
                        {
                            if (dtDatetime.ToString() == minDateTime.ToString())
                            {
                                // Deletes the system task itself, not just the record, before
                                // skipping it.
                                objSchedule.DeleteScheduleByName(scheduleName);
                                continue;// invalid schedule with schedule date = 1/1/0001
                            }
                            // Places the time of day on DateTime.MinValue's date: 14:30:00 gives
                            // "0001-01-01<DJ>14:30:00", parsed with the invariant culture;
                            // IsScheduleValidForDate reads only its TimeOfDay.
                            DateTime.TryParseExact(minDateTime.ToString(DateFormat) + "<DJ>" + dtDatetime.TimeOfDay, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out arrAllSchedINFOs[iScheduleCount].scheduleTime);
                        }
                        arrAllSchedINFOs[iScheduleCount].systemScheduleType = strSystemScheduleType;
                        iScheduleCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Others, Log.LogTypes.Exception, "Exception occured while geting list of schedules.",
                    string.Empty, ex);
            }
            // Runs even after the first block failed, so the records parsed before the exception
            // are still split and published.
            try
            {
                if (arrAllSchedINFOs != null)
                {
                    arrAllSchedINFOs = arrAllSchedINFOs.Where(e => !string.IsNullOrEmpty(e.scheduleName))
                        .Select(e => e).ToArray();
                    // Start, logon and idle schedules go to the instance list; every other type,
                    // Select included, goes to the shared date-time list.
                    DateTimeSchedules = arrAllSchedINFOs.Where(e => e.scheduleType != ScheduleType.ComputerIdle &&
                        (e.scheduleType != ScheduleType.ComputerStarts) && (e.scheduleType != ScheduleType.LogOn)).ToArray();
                    SystemSchedules = arrAllSchedINFOs.Where(e => e.scheduleType == ScheduleType.ComputerIdle ||
                        (e.scheduleType == ScheduleType.ComputerStarts) || (e.scheduleType == ScheduleType.LogOn)).ToArray();
                }
                else
                {
                    DateTimeSchedules = null;
                    SystemSchedules = null;
                }                
            }
            catch(Exception ex)
            {
                Log.Write(Log.Modules.Others, Log.LogTypes.Exception, "Exception occured while filtering schedules.",
                    string.Empty, ex);
            }
        }

        /// <summary>
        /// Disposes the shared tooltip and makes a new balloon tooltip that stays inactive until a
        /// caller sets Active; it hides after 5000 ms.
        /// </summary>
        public void InitToolTip()
        {
            if (ScheduleToolTip != null)
            {
                ScheduleToolTip.Dispose();
                ScheduleToolTip = null;
            }
            ScheduleToolTip = new ToolTip();
            ScheduleToolTip.IsBalloon = true;
            ScheduleToolTip.ToolTipTitle = string.Empty;
            ScheduleToolTip.InitialDelay = 0;
            ScheduleToolTip.AutoPopDelay = 5000;
            ScheduleToolTip.ReshowDelay = 0;
            ScheduleToolTip.Active = false;
        }

        /// <summary>
        /// Restores the shared static state to its defaults; ScheduleToolTip becomes null, so
        /// InitToolTip must run before it is used again. SystemSchedules and the path are left as
        /// they are.
        /// </summary>
        public void ResetControls()
        {
            DateTimeSchedules = null;
            FilterFilesDateTime = string.Empty;
            FilterFolderDateTime = string.Empty;
            FilterTypeDateTime = TaskFilterType.All;
            FilterTypeSystem = TaskFilterType.All;
            FilterFilesSystem = string.Empty;
            FilterFolderSystem = string.Empty;
            SelectedTabScheduleType = TpScheduleType.tpDateTime;
            ScheduleToolTip = null;
        }

        /// <summary>
        /// Returns the description of the first schedule for the task that has more than three
        /// fields, or an empty string if there is none; a description containing "package" in any
        /// case is replaced by fixed text.
        /// </summary>
        public static string GetScheduleDescriptionByTaskPath(string taskPath)
        {
            string strDesc = string.Empty;
            string[] strParameters = new string[1] { string.Empty };
            string[] scheduleNames = sche.GetScheduleListByTask(taskPath);
            if (scheduleNames != null)
            {
                foreach (string strName in scheduleNames)
                {
                    string strData = sche.GetScheduleData(strName);
                    strParameters = strData.Split('|');
                    if (strParameters.Length > 3)
                    {
                        strDesc = strParameters[3];
                        if (!strDesc.ToLower().Contains("package")) //the schedule is neither for test suite nor for test plan
                            break;
                        strDesc = "maybe schedule user controls event.!";
                        break;
                    }
                }
            }
            return strDesc;
        }

        /// <summary>
        /// Draws a solid border in RGB 175, 175, 137 around the given rectangle on the paint
        /// event's graphics.
        /// </summary>
        public static void DrawBorder(PaintEventArgs e, System.Drawing.Rectangle clientRectangle)
        {
            ControlPaint.DrawBorder(e.Graphics, clientRectangle, System.Drawing.Color.FromArgb(175, 175, 137), ButtonBorderStyle.Solid);
        }

        #endregion

        /// <summary>
        /// A value type: GetAllSchedulesFromSystem writes fields straight into array slots, while a
        /// copy taken from an array and changed leaves the array as it was.
        /// </summary>
        public struct ScheduleInfo
        {
            public ScheduleType scheduleType;
            public string scheduleName;
            public string taskName;
            public string relativeTaskPath;
            public DateTime scheduleDate;
            /// <summary>
            /// Only the time of day is meaningful; the date part is 0001-01-01.
            /// </summary>
            public DateTime scheduleTime;
            public DateTime startDate;
            public DateTime endDate;
            public string systemScheduleType;
            public string description;
            public string status;
        }

        /// <summary>
        /// Select is the default value; ComputerStarts, LogOn and ComputerIdle mark the schedules
        /// kept in SystemSchedules rather than DateTimeSchedules.
        /// </summary>
        public enum ScheduleType
        {
            Select = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            MonthlyDOW = 4,
            OneTimeOnly = 5,
            ComputerStarts = 6,
            LogOn = 7,
            ComputerIdle = 8,
        }

        /// <summary>
        /// All lets every task through; Files and Folder compare against the tab's path lists as
        /// IsFilteredTask describes.
        /// </summary>
        public enum TaskFilterType
        {
            All = 0,
            Files = 1,
            Folder = 2,
        }

        /// <summary>
        /// Picks the date-time or the system filter set in IsFilteredTask.
        /// </summary>
        public enum TpScheduleType
        {
            tpDateTime = 0,
            tpSystem = 1,
        }
    }
}
