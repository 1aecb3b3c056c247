using System.Globalization;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// An element as a row of an element browser. Two infos of the same element of the same
    /// document are equal.
    /// </summary>
    public class ElementInfoCS
    {
        /// <param name="withType">Also reads the parameters of the element's type.</param>
        public ElementInfoCS(Element element, bool withType)
        {
            Element = element;
            if (withType)
                Type = element.Document?.GetElement(element.GetTypeId()) as ElementType;
        }

        public Element Element { get; }

        /// <summary>The element's type, when asked for and the element has one.</summary>
        public ElementType Type { get; }

        /// <summary>Elements of linked documents can't be edited.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// The text of the element's parameter of that name, else of its type's, else null.
        /// </summary>
        public string GetValue(string parameterName)
        {
            Parameter parameter = Element.LookupParameter(parameterName) ?? Type?.LookupParameter(parameterName);
            if (parameter == null || !parameter.HasValue)
                return null;
            if (parameter.StorageType == StorageType.Double)
                return parameter.AsDouble().ToString(CultureInfo.InvariantCulture);
            return parameter.AsValueString();
        }

        public override bool Equals(object obj)
        {
            return obj is ElementInfoCS other && other.Element.Id == Element.Id && other.Element.Document == Element.Document;
        }

        public override int GetHashCode()
        {
            return Element.Id.GetHashCode();
        }

        public override string ToString()
        {
            return Element.Name;
        }
    }
}
