/*
 * Nailing line position, either none or center, where the center caption is shown as C.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.CncNailing
{
    public enum NailingLinePosition
    {
        [LocalizationKey("globalCaptionNone", "None", "")]
        None,
        [LocalizationKey("globalCaptionC", "C", "")]
        Center
    }
}
