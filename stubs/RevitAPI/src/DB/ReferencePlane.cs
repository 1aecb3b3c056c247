// Stand-in for Revit's API (RevitAPI.dll): reference planes from the bubble end to the free end, their normal from the cut vector as Revit makes it.
namespace Autodesk.Revit.DB
{
    public partial class ReferencePlane : Element
    {
        public XYZ BubbleEnd { get; set; }
        public XYZ FreeEnd { get; set; }
        public XYZ Normal { get; internal set; }

        public XYZ Direction
        {
            get { return (FreeEnd - BubbleEnd).Normalize(); }
        }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        /// <summary>The plane through both ends that contains the cut vector.</summary>
        public ReferencePlane NewReferencePlane(XYZ bubbleEnd, XYZ freeEnd, XYZ cutVec, View pView)
        {
            _document.EnsureModifiable();
            return _document.AddElement(new ReferencePlane
            {
                BubbleEnd = bubbleEnd,
                FreeEnd = freeEnd,
                Normal = (freeEnd - bubbleEnd).CrossProduct(cutVec).Normalize(),
                Name = "Reference Plane",
                Category = new Category(BuiltInCategory.OST_CLines, "Reference Planes"),
            });
        }
    }
}
