using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.FramingJoins.JoinTypes
{
    /// <summary>
    /// What one end of a wall meets.
    /// </summary>
    public class WallJoinInfo
    {
        private const double Tolerance = 1e-6;

        public WallJoinType _wall0JoinType;

        public WallJoinInfo(WallJoinType wall0JoinType)
        {
            _wall0JoinType = wall0JoinType;
        }

        /// <summary>
        /// Reads the end from the walls of the document: another wall's end at it makes a corner,
        /// L at a right angle and V at any other, inner (LI, VI) when the other wall turns to this
        /// wall's exterior; the end on another wall's side butts at a T (FTI); nothing there is a
        /// free end (F). The butting variants of corners are not told apart.
        /// </summary>
        public static WallJoinInfo Create(Wall wall, int end)
        {
            var line = (Line)((LocationCurve)wall.Location).Curve;
            XYZ point = line.GetEndPoint(end);
            XYZ into = end == 0 ? line.Direction : line.Direction.Negate();

            foreach (var other in new FilteredElementCollector(wall.Document).OfClass(typeof(Wall)).Cast<Wall>().Where(w => w.Id != wall.Id))
            {
                if (((LocationCurve)other.Location).Curve is not Line otherLine)
                    continue;

                for (int otherEnd = 0; otherEnd < 2; otherEnd++)
                {
                    if (!otherLine.GetEndPoint(otherEnd).IsAlmostEqualTo(point, Tolerance))
                        continue;

                    XYZ otherInto = otherEnd == 0 ? otherLine.Direction : otherLine.Direction.Negate();
                    bool isInner = otherInto.DotProduct(wall.Orientation) > 0;
                    return Math.Abs(into.DotProduct(otherInto)) < Tolerance
                        ? new WallJoinInfo(isInner ? WallJoinType.LI : WallJoinType.L)
                        : new WallJoinInfo(isInner ? WallJoinType.VI : WallJoinType.V);
                }

                double along = (point - otherLine.GetEndPoint(0)).DotProduct(otherLine.Direction);
                XYZ onOther = otherLine.GetEndPoint(0) + otherLine.Direction * along;
                if (along > Tolerance && along < otherLine.Length - Tolerance && onOther.DistanceTo(point) <= other.Width / 2 + Tolerance)
                    return new WallJoinInfo(WallJoinType.FTI);
            }

            return new WallJoinInfo(WallJoinType.F);
        }
    }
}
