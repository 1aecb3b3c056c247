using Autodesk.Revit.DB;

namespace DalleTor.Geometry
{
    public static class LineUtils
    {
        /// <summary>
        /// The host's shortest allowed curve, set when a tool starts.
        /// </summary>
        public static double ShortCurveTolerance { get; set; }

        /// <summary>
        /// Lines are equal when their end points match, in either order.
        /// </summary>
        public static bool AreLinesEqual(Line line1, Line line2)
        {
            XYZ start1 = CurveUtils.GetEndPoint(line1, 0), end1 = CurveUtils.GetEndPoint(line1, 1);
            XYZ start2 = CurveUtils.GetEndPoint(line2, 0), end2 = CurveUtils.GetEndPoint(line2, 1);
            return (start1.IsAlmostEqualTo(start2) && end1.IsAlmostEqualTo(end2))
                || (start1.IsAlmostEqualTo(end2) && end1.IsAlmostEqualTo(start2));
        }
    }
}
