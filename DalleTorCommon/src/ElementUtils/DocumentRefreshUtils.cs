using Autodesk.Revit.UI;

namespace DalleTor.ElementUtils
{
    public static class DocumentRefreshUtils
    {
        public static void RefreshActiveView(UIDocument uiDoc)
        {
            // Regenerating first makes the refreshed view show the document's pending changes.
            uiDoc.Document.Regenerate();
            uiDoc.RefreshActiveView();
        }
    }
}
