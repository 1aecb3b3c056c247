namespace DalleTor.Revit.FramingExtensions4D.Classes.Validation.FrameHost
{
    /// <summary>
    /// What a check found wrong with the layers of a host before it is framed.
    /// </summary>
    public class CompoundStructureLayerValidationResult : ValidationResult
    {
    }
}
