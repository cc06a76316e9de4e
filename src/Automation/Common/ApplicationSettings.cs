namespace Automation.Common
{
    /// <summary>
    /// The help topics of the program's windows.
    /// </summary>
    internal enum _HelpStringKey
    {
        h_TestLogViewer
    }

    /// <summary>
    /// The keys of the program's shared message texts.
    /// </summary>
    internal enum _StringKey
    {
        c_Error_Generic
    }

    /// <summary>
    /// The program's shared message texts by key.
    /// </summary>
    internal static class ApplicationSettings
    {
        public static string GetString(_StringKey key)
        {
            switch (key)
            {
                case _StringKey.c_Error_Generic:
                    return "An unexpected error occurred.";
                default:
                    return key.ToString();
            }
        }
    }
}
