/*
 * Assigns numbers to elements starting from startNumber and yields each element paired with its
 * number.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark.Sort.Number
{
    public interface INumberingStrategy
    {
        IEnumerable<ElementAndNumber> NumberElements(IEnumerable<Element> elements, int startNumber);
    }
}
