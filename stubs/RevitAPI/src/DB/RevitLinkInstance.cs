// Stand-in for Revit's API (RevitAPI.dll): a link instance and the linked document it shows.
namespace Autodesk.Revit.DB
{
    public partial class RevitLinkInstance : Element
    {
        /// <summary>Stand-in's own way in: the loaded linked document, null when the link is unloaded.</summary>
        public Document LinkDocument { get; set; }

        public Document GetLinkDocument()
        {
            return LinkDocument;
        }
    }
}
