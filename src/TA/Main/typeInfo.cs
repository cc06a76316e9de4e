namespace TA.Main
{
    /// <summary>
    /// The issue-management systems defects can be filed in.
    /// </summary>
    public enum IMSType
    {
        Jira
    }

    /// <summary>
    /// The connection to an issue-management system: where it is and who logs in.
    /// </summary>
    public interface typeInfo
    {
        string URL { get; set; }

        string Username { get; set; }

        string Password { get; set; }

        IMSType SystemType { get; }
    }
}
