/*
 * Two marking layers; each _Nr suffix is one above the integer, since VerticalNailers_Nr1 is 0.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum MarkingLayerType
    {
        VerticalNailers_Nr1,
        HorizontalNailers_Nr2
    }
}
