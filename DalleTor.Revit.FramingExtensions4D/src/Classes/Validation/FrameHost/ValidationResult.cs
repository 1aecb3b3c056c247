namespace DalleTor.Revit.FramingExtensions4D.Classes.Validation.FrameHost
{
    /// <summary>
    /// What a check found wrong with an element before it is framed.
    /// </summary>
    public class ValidationResult
    {
    }
}
