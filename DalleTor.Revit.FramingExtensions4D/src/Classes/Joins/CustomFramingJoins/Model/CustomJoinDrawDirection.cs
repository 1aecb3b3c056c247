/*
 * Direction a custom join is drawn in: left to right or right to left.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    public enum CustomJoinDrawDirection
    {
        LeftToRight,
        RightToLeft,
    }
}
