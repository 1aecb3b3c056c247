// Stand-in for Revit's API (RevitAPIUI.dll): the selection, and picks answered from a queue that the caller fills.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Nothing = 0,
        Element = 1,
        PointOnElement = 2,
        Edge = 3,
        Face = 4,
        LinkedElement = 5,
        Subelement = 6,
    }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public partial class Selection
    {
        private static readonly ConditionalWeakTable<Document, Selection> Selections = new ConditionalWeakTable<Document, Selection>();
        private ICollection<ElementId> _ids = new List<ElementId>();

        /// <summary>One selection per document, as every UIDocument of it shares Revit's.</summary>
        internal static Selection Of(Document document)
        {
            return Selections.GetValue(document, d => new Selection());
        }

        /// <summary>
        /// What the user will pick: a Reference answers PickObject, a list of references answers
        /// PickObjects, an XYZ answers PickPoint. An empty queue cancels, as Esc does in Revit.
        /// </summary>
        public Queue<object> Picks { get; } = new Queue<object>();

        public ICollection<ElementId> GetElementIds()
        {
            return new List<ElementId>(_ids);
        }

        public void SetElementIds(ICollection<ElementId> ids)
        {
            _ids = new List<ElementId>(ids);
        }

        public Reference PickObject(ObjectType objectType, string statusPrompt)
        {
            return PickObject(objectType, null, statusPrompt);
        }

        public Reference PickObject(ObjectType objectType, ISelectionFilter filter, string statusPrompt)
        {
            while (Picks.Count > 0)
            {
                if (Picks.Dequeue() is Reference reference && Allows(filter, objectType, reference))
                    return reference;
            }
            throw new OperationCanceledException("The user aborted the pick operation.");
        }

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt)
        {
            return PickObjects(objectType, null, statusPrompt);
        }

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter filter, string statusPrompt)
        {
            if (Picks.Count > 0 && Picks.Peek() is IEnumerable<Reference> references)
            {
                Picks.Dequeue();
                return references.Where(r => Allows(filter, objectType, r)).ToList();
            }
            throw new OperationCanceledException("The user aborted the pick operation.");
        }

        public XYZ PickPoint(string statusPrompt)
        {
            if (Picks.Count > 0 && Picks.Peek() is XYZ point)
                return (XYZ)Picks.Dequeue();
            throw new OperationCanceledException("The user aborted the pick operation.");
        }

        /// <summary>
        /// As Revit, a pick of elements asks only AllowElement; a pick of faces, edges or points
        /// asks AllowReference too.
        /// </summary>
        private static bool Allows(ISelectionFilter filter, ObjectType objectType, Reference reference)
        {
            if (filter == null)
                return true;
            var element = reference.Document?.GetElement(reference.ElementId);
            return element != null && filter.AllowElement(element)
                && (objectType == ObjectType.Element || filter.AllowReference(reference, reference.GlobalPoint));
        }
    }
}
