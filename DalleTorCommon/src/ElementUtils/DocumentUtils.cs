using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.ElementUtils
{
    public static class DocumentUtils
    {
        /// <summary>
        /// The document, then each loaded linked document once.
        /// </summary>
        public static List<Document> GetAllDocuments(Document document)
        {
            var documents = new List<Document> { document };
            foreach (RevitLinkInstance link in new FilteredElementCollector(document).OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>())
            {
                Document linked = link.GetLinkDocument();
                if (linked != null && !documents.Contains(linked))
                    documents.Add(linked);
            }

            return documents;
        }

        /// <summary>
        /// Deletes the elements; an empty list deletes nothing.
        /// </summary>
        public static void DeleteElements(ICollection<ElementId> ids, Document doc)
        {
            if (ids.Count > 0)
            {
                doc.Delete(ids);
            }
        }
    }
}
