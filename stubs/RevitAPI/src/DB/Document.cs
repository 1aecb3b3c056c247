// Stand-in for Revit's API (RevitAPI.dll): a document that holds its elements by id in memory.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private long _nextId = 100000;

        public string Title { get; set; } = "Project1";

        public Element GetElement(ElementId id)
        {
            return id != null && _elements.TryGetValue(id, out var element) ? element : null;
        }

        /// <summary>Stand-in's own way in: the host, or a test, puts an element in the document.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            element.Id = new ElementId(_nextId++);
            element.Document = this;
            _elements[element.Id] = element;
            return element;
        }

        public ICollection<ElementId> Delete(ElementId id)
        {
            return _elements.Remove(id) ? new List<ElementId> { id } : new List<ElementId>();
        }

        internal IEnumerable<Element> Elements => _elements.Values;
    }
}
