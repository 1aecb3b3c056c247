/*
 * Extension methods report whether a DocumentsType value covers the current document, linked
 * documents, or both.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    public static class DocumentsTypeExtensions
    {
        public static bool IncludesLinkedDocuments(this DocumentsType docType)
        {
            // LikedAndCurrentDocuments makes both methods return true; other values match at most
            // one.
            return (docType == DocumentsType.LinkedDocuments || docType == DocumentsType.LikedAndCurrentDocuments);
        }

        public static bool IncludesCurrentDocument(this DocumentsType docType)
        {
            return (docType == DocumentsType.CurrentDocument || docType == DocumentsType.LikedAndCurrentDocuments);
        }
    }
}
