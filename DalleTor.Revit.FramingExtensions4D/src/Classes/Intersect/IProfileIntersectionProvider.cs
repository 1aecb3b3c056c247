/*
 * Takes a document, a line start and the frame's bottom-to-top direction, and returns a start and
 * end point through out parameters.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Intersect
{
    public interface IProfileIntersectionProvider
    {
        void ProvideIntersection(
            Document doc, XYZ lineStartPoint, XYZ frameBottomToTopDirection,
            out XYZ startPoint, out XYZ endPoint);
    }
}
