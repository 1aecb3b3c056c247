namespace DalleTor.Utilities.Properties
{
    /// <summary>
    /// Default folder names under the application data folder.
    /// </summary>
    internal static class Resources
    {
        internal static string ApplicationData_ProductC56 { get { return "DalleTor"; } }
        internal static string ApplicationData_SubProductC56 { get { return "C56"; } }
    }
}
