/*
 * Distinguishes a standard opening from a joined opening.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    public enum FrameOpeningType
    {
        StandardOpening,
        JoinedOpening,
    }
}
