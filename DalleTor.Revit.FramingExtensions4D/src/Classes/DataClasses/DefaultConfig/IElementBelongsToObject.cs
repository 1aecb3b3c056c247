/*
 * Tests whether an element, given by its GUID string, belongs to the object.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public interface IElementBelongsToObject
    {
        bool ElementBelongs(string elementGuid);
    }
}
