/*
 * Extra offset on sloped elements, each with a localized caption: none (0), half the depth (1) or
 * the full depth (2).
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum AdditionalSlopedOffsetType
    {
        [Localized("globalCaptionNone", "None")]
        None = 0,
        [Localized("globalCaptionAdditionalSlopedOffsetTypeHalfDepth", "Add half Depth")]
        HalfDepth = 1,
        [Localized("globalCaptionOffsetAdditionalSlopedOffsetTypeFullDepth", "Add Depth")]
        FullDepth = 2
    }
}
