// Stand-in for Revit's API (RevitAPI.dll): a view's temporary hide/isolate of elements.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum TemporaryViewMode
    {
        TemporaryHideIsolate = 2,
    }

    public partial class View
    {
        private readonly HashSet<ElementId> _temporaryHidden = new HashSet<ElementId>();

        public void HideElementsTemporary(ICollection<ElementId> elementIds)
        {
            _temporaryHidden.UnionWith(elementIds);
        }

        public bool IsTemporaryHideIsolateActive()
        {
            return _temporaryHidden.Count > 0;
        }

        /// <summary>
        /// Ignores the mode and clears the hidden set on every call, where Revit ends only the mode
        /// it is given.
        /// </summary>
        public void DisableTemporaryViewMode(TemporaryViewMode mode)
        {
            _temporaryHidden.Clear();
        }
    }
}
