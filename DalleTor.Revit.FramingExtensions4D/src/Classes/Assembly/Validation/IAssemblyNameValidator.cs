/*
 * Checks a name string and reports one of the four ValidationResult outcomes.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.Validation
{
    public interface IAssemblyNameValidator
    {
        ValidationResult Validate(string name);
    }
}
