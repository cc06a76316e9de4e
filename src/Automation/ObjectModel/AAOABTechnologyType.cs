namespace Automation.ObjectModel
{
    /// <summary>
    /// The technology a recorded object was captured with.
    /// </summary>
    public enum AAOABTechnologyType
    {
        WINFORM,
        WPF,
        HTML,
        HTML_BROWSER,
        JAVA,
        Java,
        MICROSOFT_EXCELL,
        SAPGUI,
        AndroidMobile,
        Environment,
        EnvironmentBrowser
    }
}
