/*
 * Wraps Revit's Curve.GetEndPoint, where index 0 gives the start point and 1 the end.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Geometry
{
    public static class CurveUtils
    {
        public static XYZ GetEndPoint(Curve curve, int index)
        {
            return curve.GetEndPoint(index);
        }
    }
}
