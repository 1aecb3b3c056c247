using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark.Sort.Number
{
    /// <summary>
    /// An element and the number a numbering strategy gives it.
    /// </summary>
    public class ElementAndNumber
    {
        public ElementAndNumber(Element element, int number)
        {
            Element = element;
            Number = number;
        }

        public Element Element { get; }

        public int Number { get; }
    }
}
