/*
 * Trim categories with explicit values 0 to 7, running from the four sides through the loops to
 * internal part curves.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum TrimCategoryEnum
    {
        Left = 0,
        Right = 1,
        Bottom = 2,
        Top = 3,
        InnerSideLoop = 4,
        InnerLoop = 5,
        RoundLoop = 6,
        InternalPartCurves = 7
    }
}
