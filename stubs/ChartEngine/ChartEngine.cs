// Stand-in for the chart engine program (TA.ChartEngine.exe) of the reports window. Given test
// logs or folders holding them, it reads each run's summary through the program's own test-log
// class and writes one line per run: start, end, status and seconds, tab separated.
using Automation.Core.CommonFiles.TestLog;
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ChartEngine
{
    internal static class ChartEngine
    {
        public static int Main(string[] args)
        {
            foreach (string log in args.SelectMany(a => Directory.Exists(a) ? Directory.GetFiles(a, "*result.xml", SearchOption.AllDirectories) : new[] { a }))
            {
                TestLogProperties run = new TestLogFile(log, 0).Properties;
                DateTime start, end;
                double seconds = DateTime.TryParse(run.StartTime, out start) && DateTime.TryParse(run.EndTime, out end) ? (end - start).TotalSeconds : 0;
                Console.WriteLine(string.Join("\t", run.StartTime, run.EndTime, run.Status, seconds.ToString("0.###", CultureInfo.InvariantCulture)));
            }
            return 0;
        }
    }
}
