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
            // Hash joins both endpoint strings in order, so a reversed line may hash differently
            // from one AreLinesEqual treats as equal.
            try
            {
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch
            { }

            // Any failure reading endpoints falls back to the object's own hash.
            return obj.GetHashCode();
        }
    }
}
