/*
 * Horizontal element origin: Standart (0) or AddedAsExternalElement (1).
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    public enum AdditionalHorizontalElementType
    {
        Standart = 0,
        AddedAsExternalElement
    }
}
