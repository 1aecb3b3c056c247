using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
        {
            return LineUtils.AreLinesEqual(x, y);
        }

        public int GetHashCode(Line obj)
        {
            // Hash combines both endpoint strings regardless of order, so a reversed line hashes
            // like the one AreLinesEqual treats as equal.
            try
            {
                return CurveUtils.GetEndPoint(obj, 0).ToString().GetHashCode() ^ CurveUtils.GetEndPoint(obj, 1).ToString().GetHashCode();
            }
            catch
            { }

            // Any failure reading endpoints falls back to the object's own hash.
            return obj.GetHashCode();
        }
    }
}
