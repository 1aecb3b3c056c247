// Stand-in for Revit's API (RevitAPI.dll): the view that owns a view-specific element, the assembly an element belongs to, and copying elements between views.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public ElementId AssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;

        /// <summary>A new element like this one, with its own ids and its extensible storage, owned by the given view.</summary>
        internal Element CopyTo(Document document, ElementId ownerViewId)
        {
            var copy = (Element)MemberwiseClone();
            copy.UniqueId = Guid.NewGuid().ToString();
            copy._entities = new Dictionary<Guid, Entity>(_entities);
            copy.OwnerViewId = ownerViewId;
            return document.CreateElement(copy);
        }
    }

    public class Transform
    {
        public static Transform Identity
        {
            get { return new Transform(); }
        }
    }

    public class CopyPasteOptions
    {
    }

    public static class ElementTransformUtils
    {
        /// <summary>Copies view-specific elements of one view into another; the copies' ids in the order given.</summary>
        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> elementsToCopy, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            destinationView.Document.EnsureModifiable();
            return elementsToCopy.Select(id => sourceView.Document.GetElement(id).CopyTo(destinationView.Document, destinationView.Id).Id).ToList();
        }

        /// <summary>Copies elements of one document into another; the copies' ids in the order given.</summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            destinationDocument.EnsureModifiable();
            return elementsToCopy.Select(id => sourceDocument.GetElement(id).CopyTo(destinationDocument, ElementId.InvalidElementId).Id).ToList();
        }
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element element);
    }

    public class ElementMulticategoryFilter : ElementFilter
    {
        private readonly HashSet<long> _categories;

        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories)
        {
            _categories = new HashSet<long>(categories.Select(c => (long)c));
        }

        internal override bool Passes(Element element)
        {
            return element.Category != null && _categories.Contains(element.Category.Id.Value);
        }
    }

    public class ExclusionFilter : ElementFilter
    {
        private readonly HashSet<ElementId> _excluded;

        public ExclusionFilter(ICollection<ElementId> excluded)
        {
            _excluded = new HashSet<ElementId>(excluded);
        }

        internal override bool Passes(Element element)
        {
            return !_excluded.Contains(element.Id);
        }
    }

    public class LogicalAndFilter : ElementFilter
    {
        private readonly ElementFilter _first;
        private readonly ElementFilter _second;

        public LogicalAndFilter(ElementFilter first, ElementFilter second)
        {
            _first = first;
            _second = second;
        }

        internal override bool Passes(Element element)
        {
            return _first.Passes(element) && _second.Passes(element);
        }
    }

    public partial class FilteredElementCollector
    {
        /// <summary>The elements in the view: here, those the view owns.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            OwnedByView(viewId);
        }

        public FilteredElementCollector OwnedByView(ElementId viewId)
        {
            _elements = _elements.Where(e => e.OwnerViewId == viewId);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            _elements = _elements.Where(filter.Passes);
            return this;
        }
    }
}
