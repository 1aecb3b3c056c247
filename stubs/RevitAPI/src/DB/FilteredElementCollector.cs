// Stand-in for Revit's API (RevitAPI.dll): filters a stand-in document's elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document)
        {
            // This stub lets a collector with no filter be iterated, unlike Revit, which throws.
            _elements = document.Elements.ToList();
        }

        public FilteredElementCollector OfClass(Type type)
        {
            _elements = _elements.Where(e => type.IsInstanceOfType(e));
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            _elements = _elements.Where(e => e.Category != null && e.Category.Id.Value == (long)category);
            return this;
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            _elements = _elements.Where(e => !(e is ElementType));
            return this;
        }

        public FilteredElementCollector OfCategoryId(ElementId categoryId)
        {
            _elements = _elements.Where(e => e.Category != null && e.Category.Id == categoryId);
            return this;
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            _elements = _elements.Where(e => e is ElementType);
            return this;
        }

        public Element FirstElement()
        {
            return _elements.FirstOrDefault();
        }

        public ElementId FirstElementId()
        {
            return FirstElement()?.Id ?? ElementId.InvalidElementId;
        }

        public int GetElementCount()
        {
            return _elements.Count();
        }

        public IList<Element> ToElements()
        {
            return _elements.ToList();
        }

        public ICollection<ElementId> ToElementIds()
        {
            return _elements.Select(e => e.Id).ToList();
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
