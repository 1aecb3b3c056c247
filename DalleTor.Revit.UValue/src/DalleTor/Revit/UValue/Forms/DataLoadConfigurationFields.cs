namespace DalleTor.Revit.UValue.Forms
{
    /// <summary>
    /// The user's material load settings: the folder of the material tables.
    /// </summary>
    public class DataLoadConfigurationFields
    {
        public string Path;
    }
}
