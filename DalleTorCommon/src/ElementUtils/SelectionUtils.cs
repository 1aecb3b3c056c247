using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.ElementUtils
{
    /// <summary>
    /// Reads and sets the selection of a document, and prompts the user to pick in the model; Esc
    /// ends a prompt.
    /// </summary>
    public static class SelectionUtils
    {
        public static void ClearSelection(this UIDocument uiDoc)
        {
            uiDoc.Selection.SetElementIds(new List<ElementId>());
        }

        public static List<Element> GetSelectionElements(UIDocument uiDoc)
        {
            return CollectorUtils.GetElements(uiDoc.Document, uiDoc.Selection.GetElementIds());
        }

        public static List<Element> GetElementsFromSelection(UIDocument uiDoc)
        {
            return GetSelectionElements(uiDoc);
        }

        /// <summary>
        /// The selected elements that the filter allows.
        /// </summary>
        public static List<Element> GetElementsFromSelection(this UIDocument uiDoc, ISelectionFilter filter)
        {
            return GetSelectionElements(uiDoc).Where(filter.AllowElement).ToList();
        }

        /// <summary>
        /// The selected elements the filter accepts, or, with none selected, the ones the user
        /// picks; null when the pick is cancelled.
        /// </summary>
        public static List<Element> GetSelectedOrPickedElements(UIDocument uiDoc, ISelectionFilter filter, string prompt)
        {
            List<Element> elements = GetElementsFromSelection(uiDoc, filter);
            if (elements.Count > 0)
                return elements;

            try
            {
                return uiDoc.Selection.PickObjects(ObjectType.Element, filter, prompt).Select(r => uiDoc.Document.GetElement(r)).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return null;
            }
        }

        public static bool IsMultipleCategoriesSelected(UIDocument uiDoc)
        {
            return GetSelectionElements(uiDoc).Where(e => e.Category != null).Select(e => e.Category.Id).Distinct().Count() > 1;
        }

        /// <summary>
        /// Lets the user pick one element and makes it the selection; Esc leaves the selection as
        /// it was.
        /// </summary>
        public static void PickOne(UIDocument uiDoc)
        {
            Element element = PromptUserToSelectInModel(uiDoc, ObjectType.Element, null, "", true);
        }

        /// <summary>
        /// The picked element, or null on Esc; selectPicked makes it the selection.
        /// </summary>
        public static Element PromptUserToSelectInModel(this UIDocument uiDoc, ObjectType objectType, ISelectionFilter filter, string prompt, bool selectPicked = false)
        {
            bool isEscapePressed;
            Reference reference = PromptUserToSelectInModelReference(uiDoc, objectType, filter, prompt, out isEscapePressed);
            if (reference == null)
                return null;

            Element element = uiDoc.Document.GetElement(reference);
            if (selectPicked)
                uiDoc.Selection.SetElementIds(new List<ElementId> { element.Id });
            return element;
        }

        /// <summary>
        /// Picks elements one by one until Esc.
        /// </summary>
        public static List<Element> PromptUserToSelectInModelMultiEscape(UIDocument uiDoc, ObjectType objectType, ISelectionFilter filter, string prompt, bool selectPicked)
        {
            List<Element> elements = PromptUserToSelectInModelReferenceMultiEscape(uiDoc, objectType, filter, prompt)
                .Select(r => uiDoc.Document.GetElement(r)).Distinct().ToList();
            if (selectPicked)
                uiDoc.Selection.SetElementIds(elements.Select(e => e.Id).ToList());
            return elements;
        }

        /// <summary>
        /// Picks references one by one until Esc.
        /// </summary>
        public static List<Reference> PromptUserToSelectInModelReferenceMultiEscape(UIDocument uiDoc, ObjectType objectType, ISelectionFilter filter, string prompt)
        {
            var references = new List<Reference>();
            bool isEscapePressed = false;
            while (!isEscapePressed)
            {
                Reference reference = PromptUserToSelectInModelReference(uiDoc, objectType, filter, prompt, out isEscapePressed);
                if (reference != null)
                    references.Add(reference);
            }

            return references;
        }

        /// <summary>
        /// One pick; on Esc it gives null and sets isEscapePressed.
        /// </summary>
        public static Reference PromptUserToSelectInModelReference(UIDocument uiDoc, ObjectType objectType, ISelectionFilter filter, string prompt, out bool isEscapePressed)
        {
            isEscapePressed = false;
            try
            {
                return filter == null
                    ? uiDoc.Selection.PickObject(objectType, prompt)
                    : uiDoc.Selection.PickObject(objectType, filter, prompt);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                isEscapePressed = true;
                return null;
            }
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
