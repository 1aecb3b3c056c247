/*
 * Which documents a smart details rule looks in: linked plus current, 0 and the default; linked
 * only, 1; or current only, 2.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    public enum DocumentsType
    {
        [LocalizationKeyAttribute("cLabelLinkedAndCurrentDocuments", "Linked and Current Documents", "")]
        LikedAndCurrentDocuments = 0,

        [LocalizationKeyAttribute("cLabelLinkedDocuments", "Linked Documents", "")]
        LinkedDocuments = 1, 

        [LocalizationKeyAttribute("cLabelCurrentDocument", "Current Document", "")]
        CurrentDocument = 2
    }
}
