using System;
using System.Collections.Generic;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.JoinWalls
{
    /// <summary>
    /// Joins two walls into a corner: the end of each wall nearer the crossing of their location
    /// lines is trimmed or extended to the crossing, and the joins are allowed there.
    /// </summary>
    public class JoinManager
    {
        private readonly DocumentContainer _docH;

        public JoinManager(DocumentContainer docH)
        {
            _docH = docH;
        }

        /// <summary>
        /// Joins the first two walls; Failed when they are not two straight walls whose lines
        /// cross.
        /// </summary>
        public Result Join(List<Wall> walls)
        {
            if (walls == null || walls.Count < 2)
                return Result.Cancelled;

            Line first = (walls[0].Location as LocationCurve)?.Curve as Line;
            Line second = (walls[1].Location as LocationCurve)?.Curve as Line;
            if (first == null || second == null)
                return Result.Failed;

            // first.Origin + s * first.Direction crosses second.Origin + t * second.Direction, in plan.
            double cross = first.Direction.X * second.Direction.Y - first.Direction.Y * second.Direction.X;
            if (Math.Abs(cross) < 1e-6)
                return Result.Failed;

            XYZ between = second.GetEndPoint(0) - first.GetEndPoint(0);
            double s = (between.X * second.Direction.Y - between.Y * second.Direction.X) / cross;
            XYZ crossing = first.GetEndPoint(0) + first.Direction * s;

            _docH.StartTransaction(Localization.GetString("cJoinWalls"));
            try
            {
                ExtendToCrossing(walls[0], crossing);
                ExtendToCrossing(walls[1], crossing);
                _docH.CommitTransaction(false);
            }
            catch
            {
                _docH.CommitTransaction(true);
                return Result.Failed;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Moves the wall's end nearer the crossing onto it (at the end's own height) and allows
        /// the join there.
        /// </summary>
        private static void ExtendToCrossing(Wall wall, XYZ crossing)
        {
            var location = (LocationCurve)wall.Location;
            Line line = (Line)location.Curve;
            XYZ start = line.GetEndPoint(0);
            XYZ end = line.GetEndPoint(1);
            int nearer = Flat(start).DistanceTo(Flat(crossing)) <= Flat(end).DistanceTo(Flat(crossing)) ? 0 : 1;

            if (nearer == 0)
                start = new XYZ(crossing.X, crossing.Y, start.Z);
            else
                end = new XYZ(crossing.X, crossing.Y, end.Z);

            location.Curve = Line.CreateBound(start, end);
            WallUtils.AllowWallJoinAtEnd(wall, nearer);
        }

        private static XYZ Flat(XYZ point)
        {
            return new XYZ(point.X, point.Y, 0);
        }
    }
}
