using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.ElementUtils
{
    public static partial class CollectorUtils
    {
        /// <summary>
        /// Every element of the document that is of the given class.
        /// </summary>
        public static List<Element> GetElementsOfCategoryClass(Document doc, Type type)
        {
            return new FilteredElementCollector(doc).OfClass(type).ToElements().ToList();
        }

        /// <summary>
        /// The elements of the given ids that are in the document, in the order given.
        /// </summary>
        public static List<Element> GetElements(Document doc, IEnumerable<ElementId> ids)
        {
            return ids.Select(doc.GetElement).Where(e => e != null).ToList();
        }

        /// <summary>
        /// The document's element of that id; null when there is none.
        /// </summary>
        public static Element GetElement(Document doc, ElementId id)
        {
            return doc.GetElement(id);
        }
    }
}
