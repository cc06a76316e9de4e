/*
 * Turns schedule triggers into one '|'-separated text record each and builds them back. ToString
 * writes the kind, three kind-specific values from KindValues, the begin and end dates and the
 * start time. Parse splits a record, chooses the subclass from field 0 through Create, fills in
 * the shared dates and time, and then hands fields 1 to 3 to the subclass's ReadKindValues. Each
 * subclass gives its KindName and, when it has settings, overrides KindValues and ReadKindValues
 * as a pair that must use the same indexes. Dates and times use fixed invariant-culture formats,
 * so records read back the same under any locale.
 */
using System;
using System.Globalization;

namespace Automation.EventWatcherLibrary.Schedules
{
    /// <summary>
    /// The days of the week a trigger fires on; the names are DayOfWeek's.
    /// </summary>
    [Flags]
    internal enum DaysOfTheWeek
    {
        /// <summary>
        /// The values are powers of two so days combine by OR, e.g. Monday | Friday = 34. ToString
        /// writes that combination as "Monday, Friday", and ToDays reads it back.
        /// </summary>
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    /// <summary>
    /// When a schedule fires, kept with the schedule as one record of '|'-separated fields:
    /// 0 the MSTASK trigger kind, 1 to 3 the kind's own values, 4 the begin date, 5 the end date
    /// (empty for none), 6 the time of day it starts at.
    /// </summary>
    internal abstract class Trigger
    {
        /// <summary>
        /// Writing and Parse use the same formats with TryParseExact, so changing either one makes
        /// stored records unreadable.
        /// </summary>
        internal const string DateFormat = "yyyy-MM-dd";
        internal const string TimeFormat = "HH:mm";

        /// <summary>
        /// The first day the trigger fires on (a date without time).
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// MaxValue means no end. ToString writes an empty field for it, and Parse maps an empty or
        /// unreadable end field back to MaxValue.
        /// </summary>
        public DateTime EndDate { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// ToString builds a DateTime from StartHour and StartMinute, so they must stay within 0 to
        /// 23 and 0 to 59, or it throws ArgumentOutOfRangeException.
        /// </summary>
        public int StartHour { get; set; }

        public int StartMinute { get; set; }

        public abstract string Kind { get; }

        /// <summary>
        /// The default, for kinds without settings, is three empty fields, which keeps every record
        /// at seven fields. Overrides must return at least three elements, because ToString reads
        /// indexes 0 to 2.
        /// </summary>
        protected virtual string[] KindValues
        {
            get { return new string[] { string.Empty, string.Empty, string.Empty }; }
        }

        /// <summary>
        /// Parse calls this last, after the shared fields are set, always with exactly three
        /// strings.
        /// </summary>
        protected virtual void ReadKindValues(string[] values)
        {
        }

        public override string ToString()
        {
            string[] values = KindValues;
            // A daily trigger every 2 days with no end, starting at 9:05, gives
            // MSTASK_TASK_TRIGGER_DAILY|2||| followed by the begin date, an empty end field and
            // 09:05.
            return string.Join("|", Kind, values[0], values[1], values[2], BeginDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                EndDate == DateTime.MaxValue ? string.Empty : EndDate.ToString(DateFormat, CultureInfo.InvariantCulture),
                new DateTime(1, 1, 1, StartHour, StartMinute, 0).ToString(TimeFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The trigger a record written by ToString describes; null for a record it can't read.
        /// </summary>
        public static Trigger Parse(string record)
        {
            // A null record is treated as empty, splits into one field and fails the length check.
            // Records with more than seven fields are accepted, and the extra fields are ignored.
            string[] fields = (record ?? string.Empty).Split('|');
            if (fields.Length < 7)
            {
                return null;
            }
            Trigger trigger = Create(fields[0]);
            DateTime begin;
            DateTime time;
            // The time field parses to a full DateTime, but only its Hour and Minute are used, so
            // its date part does not matter.
            if (trigger == null || !DateTime.TryParseExact(fields[4], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out begin)
                || !DateTime.TryParseExact(fields[6], TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return null;
            }
            DateTime end;
            trigger.BeginDate = begin;
            // An end field that fails to parse is not an error; the trigger simply has no end.
            trigger.EndDate = DateTime.TryParseExact(fields[5], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out end) ? end : DateTime.MaxValue;
            trigger.StartHour = time.Hour;
            trigger.StartMinute = time.Minute;
            trigger.ReadKindValues(new string[] { fields[1], fields[2], fields[3] });
            return trigger;
        }

        /// <summary>
        /// Maps field 0 to a new instance through each subclass's KindName. A kind with no case
        /// here makes Parse return null for its records.
        /// </summary>
        private static Trigger Create(string kind)
        {
            switch (kind)
            {
                case RunOnceTrigger.KindName:
                    return new RunOnceTrigger();
                case DailyTrigger.KindName:
                    return new DailyTrigger();
                case WeeklyTrigger.KindName:
                    return new WeeklyTrigger();
                case MonthlyTrigger.KindName:
                    return new MonthlyTrigger();
                case MonthlyDOWTrigger.KindName:
                    return new MonthlyDOWTrigger();
                case OnBootTrigger.KindName:
                    return new OnBootTrigger();
                case OnLogonTrigger.KindName:
                    return new OnLogonTrigger();
                case OnIdleTrigger.KindName:
                    return new OnIdleTrigger();
            }
            return null;
        }

        protected static int ToInt(string text, int defaultValue)
        {
            int value;
            // An empty or non-numeric field falls back to the default, e.g. ToInt("", 1) gives 1.
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        protected static DaysOfTheWeek ToDays(string text)
        {
            DaysOfTheWeek days;
            // Enum.TryParse also accepts numbers, so "34" reads as Monday | Friday. Unreadable
            // text gives 0, meaning no days.
            return Enum.TryParse(text, out days) ? days : 0;
        }
    }

    internal class RunOnceTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_TIME";

        public override string Kind
        {
            get { return KindName; }
        }
    }

    internal class DailyTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_DAILY";

        public int DaysInterval { get; set; } = 1;

        public override string Kind
        {
            get { return KindName; }
        }

        protected override string[] KindValues
        {
            get { return new string[] { DaysInterval.ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty }; }
        }

        protected override void ReadKindValues(string[] values)
        {
            // The fallback of 1 matches the property's default, so an unreadable field behaves
            // like a new trigger.
            DaysInterval = ToInt(values[0], 1);
        }
    }

    internal class WeeklyTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_WEEKLY";

        public int WeeksInterval { get; set; } = 1;

        public DaysOfTheWeek WeekDays { get; set; }

        public override string Kind
        {
            get { return KindName; }
        }

        protected override string[] KindValues
        {
            get { return new string[] { WeeksInterval.ToString(CultureInfo.InvariantCulture), WeekDays.ToString(), string.Empty }; }
        }

        protected override void ReadKindValues(string[] values)
        {
            WeeksInterval = ToInt(values[0], 1);
            WeekDays = ToDays(values[1]);
        }
    }

    /// <summary>
    /// Fires on days of the month (DaysOfMonth holds bit n-1 for day n) in the months listed in
    /// Months as two-digit numbers, e.g. "01, 07".
    /// </summary>
    internal class MonthlyTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_MONTHLY";

        /// <summary>
        /// Day 31 uses bit 30, so a long is needed. Days 1 and 15 give 1 + 16384 = 16385.
        /// </summary>
        public long DaysOfMonth { get; set; }

        public string Months { get; set; } = string.Empty;

        public override string Kind
        {
            get { return KindName; }
        }

        protected override string[] KindValues
        {
            get { return new string[] { DaysOfMonth.ToString(CultureInfo.InvariantCulture), Months, string.Empty }; }
        }

        protected override void ReadKindValues(string[] values)
        {
            long days;
            DaysOfMonth = long.TryParse(values[0], out days) ? days : 0;
            // Months is kept as the stored text, with no checking.
            Months = values[1];
        }
    }

    /// <summary>
    /// Fires on a weekday of one week of the month (1 to 4, 5 for the last) in the months listed
    /// in Months as two-digit numbers.
    /// </summary>
    internal class MonthlyDOWTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_MONTH_DAY_OF_WEEK";

        public int WhichWeeks { get; set; } = 1;

        public DaysOfTheWeek WeekDays { get; set; }

        public string Months { get; set; } = string.Empty;

        public override string Kind
        {
            get { return KindName; }
        }

        protected override string[] KindValues
        {
            get { return new string[] { WhichWeeks.ToString(CultureInfo.InvariantCulture), WeekDays.ToString(), Months }; }
        }

        protected override void ReadKindValues(string[] values)
        {
            // The same fallback of 1 as the default keeps a bad field at the first week.
            WhichWeeks = ToInt(values[0], 1);
            WeekDays = ToDays(values[1]);
            Months = values[2];
        }
    }

    internal class OnBootTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_BOOT";

        public override string Kind
        {
            get { return KindName; }
        }
    }

    internal class OnLogonTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_LOGON";

        public override string Kind
        {
            get { return KindName; }
        }
    }

    internal class OnIdleTrigger : Trigger
    {
        internal const string KindName = "MSTASK_TASK_TRIGGER_IDLE";

        public int IdleMinutes { get; set; } = 10;

        public override string Kind
        {
            get { return KindName; }
        }

        protected override string[] KindValues
        {
            get { return new string[] { IdleMinutes.ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty }; }
        }

        protected override void ReadKindValues(string[] values)
        {
            // The fallback of 10 matches the IdleMinutes default.
            IdleMinutes = ToInt(values[0], 10);
        }
    }
}
