namespace TAReports
{
    /// <summary>
    /// The kinds of report a report file holds, as far as pinning to the dashboard tells them
    /// apart.
    /// </summary>
    internal enum ReportType
    {
        None,
        Timeline
    }
}
