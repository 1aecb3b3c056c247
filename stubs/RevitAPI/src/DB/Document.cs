// Stand-in for Revit's API (RevitAPI.dll): a document that holds its elements by id in memory.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private long _nextId = 100000;

        public string Title { get; set; } = "Project1";
        public string PathName { get; set; } = "";
        public bool IsFamilyDocument { get; set; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; internal set; }
        public DisplayUnit DisplayUnitSystem { get; set; } = DisplayUnit.METRIC;

        /// <summary>Warnings raised in the open transaction; its failures preprocessor sees them at commit.</summary>
        public List<string> Warnings { get; } = new List<string>();

        internal int OpenTransactions;

        public bool IsModifiable
        {
            get { return OpenTransactions > 0; }
        }

        /// <summary>Revit refuses a change outside a transaction.</summary>
        public void EnsureModifiable()
        {
            if (!IsModifiable)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Modification of the document is forbidden outside a transaction.");
        }

        public Element GetElement(Reference reference)
        {
            return reference == null ? null : GetElement(reference.ElementId);
        }

        public Element GetElement(string uniqueId)
        {
            foreach (var element in _elements.Values)
                if (element.UniqueId == uniqueId)
                    return element;
            return null;
        }

        public void Regenerate()
        {
        }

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

        /// <summary>Deletes the element and the elements it hosts; a part maker, the parts it made.</summary>
        public ICollection<ElementId> Delete(ElementId id)
        {
            EnsureModifiable();
            var deleted = new List<ElementId>();
            if (!_elements.Remove(id))
                return deleted;
            deleted.Add(id);
            foreach (var hosted in new List<Element>(_elements.Values))
                if (hosted is FamilyInstance instance && instance.Host?.Id == id || hosted is Part part && part.MakerId == id)
                    deleted.AddRange(Delete(hosted.Id));
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> ids)
        {
            var deleted = new List<ElementId>();
            foreach (var id in new List<ElementId>(ids))
                deleted.AddRange(Delete(id));
            return deleted;
        }

        /// <summary>Puts a newly created element in the document: only inside a transaction.</summary>
        internal T CreateElement<T>(T element) where T : Element
        {
            EnsureModifiable();
            return AddElement(element);
        }

        internal IEnumerable<Element> Elements
        {
            get { return _elements.Values; }
        }
    }
}
