namespace TA.Main.TestLogViewer
{
    /// <summary>
    /// The names of the pictures the test log viewer shows beside a step's details.
    /// </summary>
    internal static class Resource1
    {
        public const string Eye_Triangle_Small = "Eye_Triangle_Small";
        public const string Error_pic = "Error_pic";
        public const string Error_pic1 = "Error_pic1";
    }
}
