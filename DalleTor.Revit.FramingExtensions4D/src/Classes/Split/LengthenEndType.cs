/*
 * Which ends of an element are lengthened: none, the start, the end, or both.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Split
{
    public enum LengthenEndType
    {
        None,
        Start,
        End,
        Both
    }
}
