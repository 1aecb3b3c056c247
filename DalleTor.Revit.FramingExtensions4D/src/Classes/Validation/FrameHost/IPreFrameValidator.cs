/*
 * Runs a check before framing and returns a ValidationResult.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Validation.FrameHost
{
    public interface IPreFrameValidator
    {
        ValidationResult Validate();
    }
}
