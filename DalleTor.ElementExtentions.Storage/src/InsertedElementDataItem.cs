using Autodesk.Revit.DB;

namespace DalleTor.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One pair of InsertedElementData: the element inserted and the element it was inserted for.
    /// </summary>
    public class InsertedElementDataItem
    {
        public Element RelatedElement;
        public Element InsertedElement;
    }
}
