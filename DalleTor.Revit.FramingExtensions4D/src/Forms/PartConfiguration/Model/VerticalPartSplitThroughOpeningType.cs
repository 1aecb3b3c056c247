/*
 * Whether a vertical part split runs the full length, value 0 and the default, or is skipped at
 * every opening, value 1.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model
{
    public enum VerticalPartSplitThroughOpeningType
    {
        [LocalizationKeyAttribute("globalCaptionPlaceAll", "Throughout", "")]
        Throughout,

        [LocalizationKeyAttribute("globalCaptionSkipOpeningsSplitPart", "Except all Openings", "")]
        ThroughtoutExecptOpening
    }
}
