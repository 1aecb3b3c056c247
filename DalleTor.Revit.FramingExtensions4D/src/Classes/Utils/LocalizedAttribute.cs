namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// The framing library's name for the localized caption of an enum value.
    /// </summary>
    public class LocalizedAttribute : Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm.LocalizedAttribute
    {
        public LocalizedAttribute(string displayNameKey, string defaultValue) : base(displayNameKey, defaultValue)
        {
        }
    }
}
