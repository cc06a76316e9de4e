/*
 * Gives the program's string resources and the fixed texts of the reports window, and builds the
 * hand cursor's bytes. The resource manager is made on the first read of ResourceManager and kept.
 * The resource-backed properties look their names up through it with the invariant culture, so
 * every user gets the same text whatever their language. H_POINT writes its bytes into a new
 * memory stream on each read and returns them as an array.
 */
using System.IO;
using System.Globalization;
using System.Resources;

namespace TA.Main.Properties
{
    /// <summary>
    /// The program's string resources (Resources.resx): the sources of a built executable.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    // The base name must match the embedded resource's namespace and file name, or
                    // GetString throws MissingManifestResourceException.
                    resourceManager = new ResourceManager("TA.Main.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// The program of a built executable (AAExe.cs.txt).
        /// </summary>
        internal static string AAExeCode
        {
            // GetString gives null, not an exception, when the resource set has no entry of that
            // name.
            get { return ResourceManager.GetString("AAExeCode", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The assembly attributes of a built executable (AssemblyInfo.cs.txt).
        /// </summary>
        internal static string AssemblyInfo
        {
            get { return ResourceManager.GetString("AssemblyInfo", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The hand cursor: missing art, so a blank 32x32 cursor (CUR format) stands in.
        /// </summary>
        internal static byte[] H_POINT
        {
            get
            {
                // Each read builds a new array, so a caller that changes its copy leaves the next
                // read unchanged.
                using (MemoryStream stream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // BinaryWriter writes every number little-endian at the width of its type: two
                    // bytes for each short cast, one for each byte, four for each int.
                    writer.Write((short)0);
                    writer.Write((short)2);
                    writer.Write((short)1);
                    writer.Write((byte)32);
                    writer.Write((byte)32);
                    writer.Write((byte)2);
                    writer.Write((byte)0);
                    writer.Write((short)0);
                    writer.Write((short)0);
                    writer.Write(40 + 8 + 128 + 128);
                    writer.Write(22);
                    writer.Write(40);
                    writer.Write(32);
                    writer.Write(64);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(0);
                    writer.Write(256);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0x00FFFFFF);
                    writer.Write(new byte[128]);
                    for (int index = 0; index < 128; index++)
                    {
                        writer.Write((byte)0xFF);
                    }
                    // Flush moves what the writer still holds into the stream before ToArray
                    // copies it, and the array is taken inside the using blocks, before the writer
                    // closes the stream.
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// The reports window's texts: the labels each chart type gives the source radios and help
        /// lines, and the messages about the chart engines.
        /// </summary>
        public static string ChartDateRange_String1 { get { return "All test logs"; } }
        /// <summary>
        /// Fixed English texts in code, not entries of the resource file. DateReportText,
        /// DateReportText6 and AllExecutedRunText hold the same text, and changing one leaves the
        /// others.
        /// </summary>
        public static string ChartDateRange_String2 { get { return "Test logs in a folder"; } }
        public static string ListedBelow_String1 { get { return "All results"; } }
        public static string ListedBelow_String2 { get { return "Results in a folder"; } }
        public static string DateReportText { get { return "Chosen tasks"; } }
        public static string DateReportText6 { get { return "Chosen tasks"; } }
        public static string AllExecutedText { get { return "Chosen test logs"; } }
        public static string AllExecutedRunText { get { return "Chosen tasks"; } }
        public static string AutomatedResults { get { return "All automated results"; } }
        public static string TestCasesHelp { get { return "How long each run of the tests took."; } }
        public static string TestCasesText { get { return "Tests"; } }
        public static string TestsHelp { get { return "How many runs passed and failed."; } }
        public static string TestsText { get { return "Results"; } }
        public static string ExpectedRunHelp { get { return "The runs of each day with the statuses ticked."; } }
        public static string TestRunText { get { return "Test runs"; } }
        public static string CountTextForTestCases { get { return "How many times each task ran."; } }
        public static string DHTMLXTimeLineNotFoundText { get { return "The timeline engine (Common/timeline-osx.exe) is missing."; } }
        public static string EngineNotFoundText { get { return "The chart engine (Common/TA.ChartEngine.exe) is missing."; } }
        /// <summary>
        /// Ends in " - " so a chart name can follow; RptFileText starts with a space so it follows
        /// a name.
        /// </summary>
        public static string MsgTitleCharts { get { return "Charts - "; } }
        public static string RptFileText { get { return " (report)"; } }
    }
}
