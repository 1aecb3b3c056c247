/*
 * Validates a compound structure before framing and returns a layer validation result.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Validation.FrameHost
{
    public interface IPreFrameCompoundStructureValidator
    {
        CompoundStructureLayerValidationResult Validate();
    }
}
