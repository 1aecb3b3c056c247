/*
 * Kind of join between two elements: none, an L join or a T join.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Joins
{
    public enum TwoElementsConnectionType
    {
        None,
        L,
        T,
    }
}
