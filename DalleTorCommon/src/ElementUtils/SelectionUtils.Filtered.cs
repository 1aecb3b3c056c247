using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.ElementUtils
{
    public static partial class SelectionUtils
    {
        /// <summary>
        /// The selected elements that the filter allows.
        /// </summary>
        public static List<Element> GetElementsFromSelection(this UIDocument uiDoc, ISelectionFilter filter)
        {
            return GetSelectionElements(uiDoc).Where(filter.AllowElement).ToList();
        }

        /// <summary>
        /// Elements the user picks in one go; none when the pick is cancelled.
        /// </summary>
        public static List<Element> PromptUserToSelectInModelMulti(UIDocument uiDoc, ObjectType objectType, ISelectionFilter filter, string prompt)
        {
            try
            {
                return uiDoc.Selection.PickObjects(objectType, filter, prompt).Select(r => uiDoc.Document.GetElement(r)).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return new List<Element>();
            }
        }

        /// <summary>
        /// Makes the elements the selection, or adds them to it.
        /// </summary>
        public static void SelectElements(UIDocument uiDoc, IEnumerable<Element> elements, bool addToSelection)
        {
            var ids = addToSelection ? uiDoc.Selection.GetElementIds().ToList() : new List<ElementId>();
            ids.AddRange(elements.Select(e => e.Id).Where(id => !ids.Contains(id)));
            uiDoc.Selection.SetElementIds(ids);
        }
    }
}
