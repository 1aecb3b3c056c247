// Stand-in for Revit's API (RevitAPI.dll): void cuts that a family instance, such as a door, makes in other elements.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class InstanceVoidCutUtils
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Element, HashSet<ElementId>> Cuts =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Element, HashSet<ElementId>>();

        public static void AddInstanceVoidCut(Document document, Element element, Element cuttingInstance)
        {
            document.EnsureModifiable();
            Cuts.GetValue(element, e => new HashSet<ElementId>()).Add(cuttingInstance.Id);
        }

        public static bool InstanceVoidCutExists(Element element, Element cuttingInstance)
        {
            return Cuts.TryGetValue(element, out var cuts) && cuts.Contains(cuttingInstance.Id);
        }
    }
}
