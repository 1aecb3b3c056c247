/*
 * Reference for placing a girder: distance from the top ridge, vertical distance from the level,
 * or horizontal distance from an element.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Roof.Girders.Enums
{
    public enum PositionBy
    {
        VerticalDistanceFromTopRidge,
        HorizontalDistanceFromTopRidge,
        VerticalDistanceFromLevel,
        HorizontalDistanceFromElement,
    }
}
