/*
 * Where an edge lies on a part: left, right, bottom, top, inner, or Undifined when unknown.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public enum EdgePosition
    {
        Undifined,
        Left,
        Right,
        Bottom,
        Top,
        Inner
    }
}
