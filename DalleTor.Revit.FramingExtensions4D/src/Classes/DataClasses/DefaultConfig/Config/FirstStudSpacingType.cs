/*
 * Reference for the first stud spacing: the layer edge, the wall edge or the first stud's center.
 * They are numbered 0 to 2, so FromLayerEdge is the default.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum FirstStudSpacingType
    {
        [Localized("globalCaptionFromLayerEdge", "From Layer Edge")]
        FromLayerEdge,
        [Localized("globalCaptionFromFrameHostEdge", "From Wall Edge")]
        FromFrameHostEdge,
        [Localized("globalCaptionFromFirstStudCenter", "From First Stud Center")]
        FromFirstElementCenter
    }
}
