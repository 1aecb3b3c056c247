/*
 * Membrane nailing offset reference; FromTopEdge_Nr1 is 0 and VerticalEdge_Nr2 follows as 1.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum MembraneNailingOffsetType
    {
        FromTopEdge_Nr1 = 0,
        VerticalEdge_Nr2
    }
}
