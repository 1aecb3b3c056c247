/*
 * Outcome of a validation; default(ValidationResult) is Valid, the zero member.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.Validation
{
    public enum ValidationResult
    {
        Valid,
        Invalid,
        InvalidAndCancelOperation,
        InvalidSkipAndContinueOperation
    }
}
