namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    /// <summary>
    /// Why an element's settings window is shown: to create the element or to modify it.
    /// </summary>
    public enum FormShowReason
    {
        Create = 0,
        Modify = 1
    }
}
