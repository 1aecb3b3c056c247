// Stand-in for Revit's API (RevitAPI.dll): planar faces of an element and the references a face pick gives.
namespace Autodesk.Revit.DB
{
    public abstract partial class Face : GeometryObject
    {
        public Reference Reference { get; protected set; }
    }

    public partial class PlanarFace : Face
    {
        /// <summary>Stand-in's own way in: a face of the element through the origin with the normal.</summary>
        public PlanarFace(Element element, XYZ origin, XYZ faceNormal)
        {
            Origin = origin;
            FaceNormal = faceNormal.Normalize();
            Reference = new Reference(element) { GeometryObject = this, GlobalPoint = origin };
        }

        public XYZ Origin { get; }
        public XYZ FaceNormal { get; }
    }

    public partial class Reference
    {
        internal GeometryObject GeometryObject { get; set; }
    }

    public partial class Element
    {
        /// <summary>The face a face reference points at; null for a reference to the whole element.</summary>
        public GeometryObject GetGeometryObjectFromReference(Reference reference)
        {
            return reference.GeometryObject;
        }
    }
}
