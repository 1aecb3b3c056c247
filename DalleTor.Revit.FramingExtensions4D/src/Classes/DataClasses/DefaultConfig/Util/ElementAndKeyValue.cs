/*
 * Pairs a Revit element with a KeyValue so that both can be passed around as one object.
 */
using Autodesk.Revit.DB;

using DalleTor.ElementExtentions.StorageClasses;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public class ElementAndKeyValue
    {
        public Element Element;
        public KeyValue KeyValue;

        /// <summary>
        /// Stores both arguments as given, without null checks; the public fields can be reassigned
        /// later.
        /// </summary>
        public ElementAndKeyValue(Element element, KeyValue keyValue)
        {
            Element = element;
            KeyValue = keyValue;
        }
    }
}
