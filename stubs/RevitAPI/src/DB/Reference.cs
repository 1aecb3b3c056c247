// Stand-in for Revit's API (RevitAPI.dll): references to elements, as dimensions hold them.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        /// <summary>
        /// GlobalPoint can be set in this stub; in Revit it is read-only.
        /// </summary>
        public Reference(Element element)
        {
            ElementId = element.Id;
            Document = element.Document;
        }

        public ElementId ElementId { get; }
        public XYZ GlobalPoint { get; set; }
        internal Document Document { get; }
    }

    public class ReferenceArray : IEnumerable
    {
        private readonly List<Reference> _items = new List<Reference>();

        public int Size
        {
            get { return _items.Count; }
        }

        public bool IsEmpty
        {
            get { return _items.Count == 0; }
        }

        public void Append(Reference reference)
        {
            _items.Add(reference);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
