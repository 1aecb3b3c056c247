/*
 * Siding trim targets numbered 0 to 6; the last two have no _Nr suffix and take the values 5 and
 * 6.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum SidingTrimmingType
    {
        OpeningTopEdge_Nr1,
        OpeningSideEdges_Nr2,
        OpeningBottomEdge_Nr3,

        VerticalPanelTopEnd_Nr4,
        VerticalPanelBottomEnd_Nr5,
        HorizontalPanelLeftEnd,
        HorizontalPanelRightEnd
    }
}
