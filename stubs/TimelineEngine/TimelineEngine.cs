// Stand-in for the timeline engine program (timeline-osx.exe) of the reports window. Given test
// logs or folders holding them, it reads each run's summary through the program's own test-log
// class and writes the runs in the order they started: start, end and log file, tab separated.
using Automation.Core.CommonFiles.TestLog;
using System;
using System.IO;
using System.Linq;

namespace ChartEngine
{
    internal static class TimelineEngine
    {
        public static int Main(string[] args)
        {
            var runs = args.SelectMany(a => Directory.Exists(a) ? Directory.GetFiles(a, "*result.xml", SearchOption.AllDirectories) : new[] { a })
                .Select(log => new { Log = log, Run = new TestLogFile(log, 0).Properties })
                .Select(r => new { r.Log, r.Run, Start = DateTime.TryParse(r.Run.StartTime, out DateTime start) ? start : DateTime.MinValue })
                .OrderBy(r => r.Start);
            foreach (var run in runs)
            {
                Console.WriteLine(string.Join("\t", run.Run.StartTime, run.Run.EndTime, Path.GetFileName(run.Log)));
            }
            return 0;
        }
    }
}
