/*
 * Sheeting trim targets; each _NrN suffix is one above the integer, so SheetingHoles_Nr5 equals 4.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum SheetingTrimmingType
    {
        OpeningEdges_Nr1,
        SheetingEnds_Nr2,
        SheetingSides_Nr3,

        SheetingHoles_Nr4,
        SheetingHoles_Nr5,
        InternalSheatingEdges_Nr6
    }
}
