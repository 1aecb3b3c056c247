using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.SmartWalls.Classes.WallInformation
{
    /// <summary>
    /// A straight wall read for splitting: its location line, height, base and inserts.
    /// </summary>
    public class WallInfo
    {
        public WallInfo(Wall wall)
        {
            Wall = wall;
            Line = (Line)((LocationCurve)wall.Location).Curve;
            Inserts = wall.FindInserts(true, false, false, false)
                .Select(id => wall.Document.GetElement(id)).OfType<FamilyInstance>().ToList();
        }

        public Wall Wall { get; }

        public string UniqueId
        {
            get { return Wall.UniqueId; }
        }

        public Line Line { get; }

        public XYZ Start
        {
            get { return Line.GetEndPoint(0); }
        }

        public XYZ End
        {
            get { return Line.GetEndPoint(1); }
        }

        public XYZ Direction
        {
            get { return Line.Direction; }
        }

        public double Length
        {
            get { return Line.Length; }
        }

        public List<FamilyInstance> Inserts { get; }

        public double Height
        {
            get { return Wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0; }
        }

        public double BaseOffset
        {
            get { return Wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)?.AsDouble() ?? 0; }
        }

        public double LevelElevation
        {
            get { return (Wall.Document.GetElement(Wall.LevelId) as Level)?.Elevation ?? 0; }
        }

        /// <summary>
        /// Gets the elevation of the wall's base
        /// </summary>
        public double BaseElevation
        {
            get { return LevelElevation + BaseOffset; }
        }

        /// <summary>
        /// Distance from the start of the location line to the point projected on it; negative
        /// before the start.
        /// </summary>
        public double DistanceAlong(XYZ point)
        {
            XYZ flat = new XYZ(point.X, point.Y, Start.Z);
            return (flat - Start).DotProduct(Direction);
        }

        public XYZ PointAt(double distance)
        {
            return Start + Direction * distance;
        }

        /// <summary>
        /// Where the insert stands along the wall: its centre and its width.
        /// </summary>
        public double InsertCentre(FamilyInstance insert)
        {
            return DistanceAlong(((LocationPoint)insert.Location).Point);
        }

        public static double InsertWidth(FamilyInstance insert)
        {
            return (insert.get_Parameter(BuiltInParameter.FAMILY_WIDTH_PARAM)
                ?? insert.Symbol?.get_Parameter(BuiltInParameter.FAMILY_WIDTH_PARAM))?.AsDouble() ?? 0;
        }

        public static double InsertHeight(FamilyInstance insert)
        {
            return (insert.get_Parameter(BuiltInParameter.FAMILY_HEIGHT_PARAM)
                ?? insert.Symbol?.get_Parameter(BuiltInParameter.FAMILY_HEIGHT_PARAM))?.AsDouble() ?? 0;
        }

        /// <summary>
        /// Height of the insert's bottom above the wall's base, from its sill height over its level.
        /// </summary>
        public double InsertBottom(FamilyInstance insert)
        {
            double sill = insert.get_Parameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM)?.AsDouble() ?? 0;
            double level = (Wall.Document.GetElement(insert.LevelId) as Level)?.Elevation ?? LevelElevation;
            return level + sill - BaseElevation;
        }

        /// <summary>
        /// The openings' stretches along the wall, from the start, in order.
        /// </summary>
        public List<double[]> OpeningIntervals()
        {
            return Inserts.Select(i => new[] { InsertCentre(i) - InsertWidth(i) / 2, InsertCentre(i) + InsertWidth(i) / 2 })
                .OrderBy(x => x[0]).ToList();
        }
    }
}
