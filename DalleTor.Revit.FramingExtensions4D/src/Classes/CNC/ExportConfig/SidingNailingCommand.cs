/*
 * Siding nailing command, Both, FST or NPA, fixed at 0, 1 and 2; Both is the default.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum SidingNailingCommand
    {
        [Localized("globalCaptionBoth", "Both")]
        Both = 0,
        [Localized("globalCaptionFST", "FST")]
        FST = 1,
        [Localized("globalCaptionNPA", "NPA")]
        NPA = 2
    }
}
