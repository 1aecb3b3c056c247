using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DalleTor.Revit.Extentions.BID.WallJoins.Configuration;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.BID.WallJoins
{
    /// <summary>
    /// Allows or disallows the joins at the ends of walls and keeps the gaps of their types: an end
    /// whose join is disallowed stops the type's gap short of the face of the wall it abuts, and
    /// the wall stands the type's horizontal gap above its base. Structural walls take the
    /// structural gaps, the others the non-structural ones.
    /// </summary>
    public class WallJoinsManager
    {
        /// <summary>
        /// File of the wall types' gap configuration (WallTypesXmlInformation).
        /// </summary>
        public static string wallTypesXmlFileName = "WallTypesXmlInformation.xml";

        private const double ParallelSine = 0.01;
        private const double Tolerance = 1e-9;

        private readonly UIApplication _uiApp;

        public WallJoinsManager(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        #region Commands

        /// <summary>
        /// Allows the joins at the ends the joins configuration names, and closes the end onto the
        /// wall it abuts (the crossing of their location lines).
        /// </summary>
        public void AllowWallJoinsToSelectedFormConfig(List<Wall> walls, UIApplication uiApp)
        {
            if (walls == null)
                return;

            WallJoinsConfiguration configuration = WallJoinsConfiguration.Load();
            Run(uiApp.ActiveUIDocument.Document, "commandCustomAllow", () =>
            {
                foreach (Wall wall in walls)
                {
                    for (int end = 0; end < 2; end++)
                    {
                        if (!configuration.AllowsAt(end))
                            continue;

                        WallUtils.AllowWallJoinAtEnd(wall, end);
                        Abutment abutment = FindAbutment(wall, end);
                        if (abutment != null)
                            MoveEnd(wall, end, abutment.Point);
                    }
                }
            });
        }

        /// <summary>
        /// Disallows the joins at both ends of the walls whose type does not allow joins, and gives
        /// them their type's gaps; walls of types that allow joins are left as they are.
        /// </summary>
        public void DisallowWallJoinsToSelectedFormTypesConfig(List<Wall> walls, UIApplication uiApp)
        {
            if (walls == null)
                return;

            WallTypesXmlInformation types = LoadTypes();
            Run(uiApp.ActiveUIDocument.Document, "commandCustomDisAllow", () =>
            {
                foreach (Wall wall in walls)
                {
                    WallTypeGapInformation gaps = types.AddUpdateType(wall);
                    if (gaps.AllowJoins)
                        continue;

                    WallUtils.DisallowWallJoinAtEnd(wall, 0);
                    WallUtils.DisallowWallJoinAtEnd(wall, 1);
                    ApplyGaps(wall, gaps);
                }
            });
        }

        /// <summary>
        /// Sets the gaps of the walls' types again: at each end whose join is disallowed and under
        /// each wall.
        /// </summary>
        public void ChangeGapDistanceFromTYPEConfig(List<Wall> walls)
        {
            if (walls == null)
                return;

            WallTypesXmlInformation types = LoadTypes();
            Run(_uiApp.ActiveUIDocument.Document, "commandChangeGapToDefault", () =>
            {
                foreach (Wall wall in walls)
                    ApplyGaps(wall, types.AddUpdateType(wall));
            });
        }

        /// <summary>
        /// The user clicks walls near an end until Esc; each clicked end is disallowed to join and
        /// stops its type's gap short of the wall it abuts. With walls given, only those can be
        /// clicked.
        /// </summary>
        public void ClickJoinsShorten(List<Wall> walls, UIApplication uiApp)
        {
            WallTypesXmlInformation types = LoadTypes();
            PickEnds(walls, uiApp, "commandOnClickShorten", (wall, end) => Shorten(wall, end, types));
        }

        /// <summary>
        /// The user clicks walls near an end until Esc; each clicked end is disallowed to join and
        /// runs on to the far face of the wall it abuts.
        /// </summary>
        public void ClickJoinsLenthen(List<Wall> walls, UIApplication uiApp)
        {
            PickEnds(walls, uiApp, "commandOnClickLengthen", Lengthen);
        }

        /// <summary>
        /// The user clicks walls near an end until Esc; at each clicked join the wall that ran
        /// through is shortened and the other one lengthened: a clicked end that stops at or short
        /// of the crossing is lengthened, one that runs past it is shortened, and the end of the
        /// abutting wall at the same corner gets the opposite.
        /// </summary>
        public void ClickJoinsReverse(List<Wall> walls, UIApplication uiApp)
        {
            WallTypesXmlInformation types = LoadTypes();
            PickEnds(walls, uiApp, "commandOnClickReverse", (wall, end) =>
            {
                Abutment abutment = FindAbutment(wall, end);
                if (abutment == null)
                    return;

                bool runsThrough = abutment.Distance < -Tolerance;
                int otherEnd = Enumerable.Range(0, 2).FirstOrDefault(e => FindAbutment(abutment.Other, e)?.Other.Id == wall.Id);
                bool otherEndsHere = FindAbutment(abutment.Other, otherEnd)?.Other.Id == wall.Id;

                if (runsThrough)
                {
                    Shorten(wall, end, types);
                    if (otherEndsHere)
                        Lengthen(abutment.Other, otherEnd);
                }
                else
                {
                    Lengthen(wall, end);
                    if (otherEndsHere)
                        Shorten(abutment.Other, otherEnd, types);
                }
            });
        }

        #endregion

        #region Ends and gaps

        /// <summary>
        /// The gap configuration of the wall types, empty when none is saved.
        /// </summary>
        private static WallTypesXmlInformation LoadTypes()
        {
            return ApplicationData.DeserializeXml(typeof(WallTypesXmlInformation), wallTypesXmlFileName) as WallTypesXmlInformation
                ?? new WallTypesXmlInformation();
        }

        private static bool IsStructural(Wall wall)
        {
            return wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT)?.AsInteger() == 1;
        }

        private static double EndGap(Wall wall, WallTypeGapInformation gaps)
        {
            return IsStructural(wall) ? gaps.GapDistance : gaps.GapDistanceNonStructural;
        }

        private static void ApplyGaps(Wall wall, WallTypeGapInformation gaps)
        {
            for (int end = 0; end < 2; end++)
            {
                if (WallUtils.IsWallJoinAllowedAtEnd(wall, end))
                    continue;

                Abutment abutment = FindAbutment(wall, end);
                if (abutment != null)
                    MoveEnd(wall, end, abutment.FacePoint(EndGap(wall, gaps)));
            }

            SetBaseGap(wall, IsStructural(wall) ? gaps.GapDistanceHorizontal : gaps.GapDistanceNonStructuralHorizontal);
        }

        private static void Shorten(Wall wall, int end, WallTypesXmlInformation types)
        {
            WallUtils.DisallowWallJoinAtEnd(wall, end);
            Abutment abutment = FindAbutment(wall, end);
            if (abutment != null)
                MoveEnd(wall, end, abutment.FacePoint(EndGap(wall, types.AddUpdateType(wall))));
        }

        private static void Lengthen(Wall wall, int end)
        {
            WallUtils.DisallowWallJoinAtEnd(wall, end);
            Abutment abutment = FindAbutment(wall, end);
            if (abutment != null)
                MoveEnd(wall, end, abutment.FarFacePoint());
        }

        /// <summary>
        /// The base offset becomes the gap; a wall with no top constraint loses the same height, so
        /// its top stays where it was.
        /// </summary>
        private static void SetBaseGap(Wall wall, double gap)
        {
            Parameter offset = wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET);
            if (offset == null || offset.IsReadOnly)
                return;

            double raise = gap - offset.AsDouble();
            if (Math.Abs(raise) < Tolerance)
                return;

            offset.Set(gap);

            Parameter topConstraint = wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
            Parameter height = wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM);
            if ((topConstraint == null || topConstraint.AsElementId() == ElementId.InvalidElementId) && height != null && !height.IsReadOnly)
                height.Set(height.AsDouble() - raise);
        }

        /// <summary>
        /// Moves the wall's end to the point (in plan, at the end's own height), unless the wall
        /// would then be too short or turn round.
        /// </summary>
        private static void MoveEnd(Wall wall, int end, XYZ point)
        {
            var location = (LocationCurve)wall.Location;
            var line = (Line)location.Curve;
            XYZ moved = new XYZ(point.X, point.Y, line.GetEndPoint(end).Z);
            XYZ start = end == 0 ? moved : line.GetEndPoint(0);
            XYZ finish = end == 1 ? moved : line.GetEndPoint(1);

            double shortest = wall.Document.Application?.ShortCurveTolerance ?? 1.0 / 256.0;
            if ((finish - start).DotProduct(line.Direction) < shortest)
                return;
            if (start.IsAlmostEqualTo(line.GetEndPoint(0)) && finish.IsAlmostEqualTo(line.GetEndPoint(1)))
                return;

            location.Curve = Line.CreateBound(start, finish);
        }

        /// <summary>
        /// The wall that the end abuts: among the other straight walls whose location line crosses
        /// this wall's in the end's half, within the two walls' thicknesses of the end and of the
        /// other wall, the one crossing nearest the end.
        /// </summary>
        private static Abutment FindAbutment(Wall wall, int end)
        {
            if (!((wall.Location as LocationCurve)?.Curve is Line line))
                return null;

            XYZ endPoint = Flat(line.GetEndPoint(end));
            XYZ outward = Flat(end == 1 ? line.Direction : line.Direction.Negate()).Normalize();
            double length = line.Length;

            Abutment nearest = null;
            foreach (Wall other in new FilteredElementCollector(wall.Document).OfClass(typeof(Wall)).Cast<Wall>())
            {
                if (other.Id == wall.Id || !((other.Location as LocationCurve)?.Curve is Line otherLine))
                    continue;

                XYZ otherStart = Flat(otherLine.GetEndPoint(0));
                XYZ along = Flat(otherLine.Direction).Normalize();
                double cross = Cross(outward, along);
                double sine = Math.Abs(cross);
                if (sine < ParallelSine)
                    continue;

                // endPoint + s * outward = otherStart + t * along
                XYZ between = otherStart - endPoint;
                double s = Cross(between, along) / cross;
                double t = Cross(between, outward) / cross;
                double reach = (wall.Width + other.Width) / sine;

                if (Math.Abs(s) > reach || s < -length / 2 || t < -reach || t > otherLine.Length + reach)
                    continue;

                if (nearest == null || Math.Abs(s) < Math.Abs(nearest.Distance))
                {
                    nearest = new Abutment
                    {
                        Other = other,
                        Point = endPoint + outward * s,
                        Outward = outward,
                        Sine = sine,
                        Distance = s,
                    };
                }
            }

            return nearest;
        }

        private static XYZ Flat(XYZ point)
        {
            return new XYZ(point.X, point.Y, 0);
        }

        private static double Cross(XYZ a, XYZ b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        /// <summary>
        /// Where a wall's end meets another wall: the crossing of their location lines.
        /// </summary>
        private class Abutment
        {
            public Wall Other;
            public XYZ Point;
            public XYZ Outward;
            public double Sine;

            /// <summary>From the end to the crossing, along the wall outwards: negative when the end runs past it.</summary>
            public double Distance;

            /// <summary>The gap short of the near face of the other wall.</summary>
            public XYZ FacePoint(double gap)
            {
                return Point - Outward * ((Other.Width / 2 + gap) / Sine);
            }

            /// <summary>On the far face of the other wall.</summary>
            public XYZ FarFacePoint()
            {
                return Point + Outward * (Other.Width / 2 / Sine);
            }
        }

        #endregion

        #region Picks and transactions

        private static void PickEnds(List<Wall> walls, UIApplication uiApp, string name, Action<Wall, int> action)
        {
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            var filter = new WallEndSelectionFilter(walls);

            while (true)
            {
                Reference reference;
                try
                {
                    reference = uiDoc.Selection.PickObject(ObjectType.Element, filter, Localization.GetString("messageSelectWallEnd"));
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    return;
                }

                var wall = uiDoc.Document.GetElement(reference) as Wall;
                if (wall == null || reference.GlobalPoint == null)
                    continue;

                var line = (Line)((LocationCurve)wall.Location).Curve;
                XYZ picked = Flat(reference.GlobalPoint);
                int end = Flat(line.GetEndPoint(0)).DistanceTo(picked) <= Flat(line.GetEndPoint(1)).DistanceTo(picked) ? 0 : 1;

                Run(uiDoc.Document, name, () => action(wall, end));
            }
        }

        /// <summary>
        /// Runs the changes in the transaction that is open, or in a transaction of their own.
        /// </summary>
        private static void Run(Document doc, string name, Action action)
        {
            if (doc.IsModifiable)
            {
                action();
                return;
            }

            using (var transaction = new Transaction(doc, Localization.GetString(name)))
            {
                transaction.Start();
                try
                {
                    action();
                    transaction.Commit();
                }
                catch
                {
                    transaction.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Straight walls, only the given ones when there are any.
        /// </summary>
        private class WallEndSelectionFilter : ISelectionFilter
        {
            private readonly List<Wall> _walls;

            public WallEndSelectionFilter(List<Wall> walls)
            {
                _walls = walls;
            }

            public bool AllowElement(Element elem)
            {
                return elem is Wall wall && (wall.Location as LocationCurve)?.Curve is Line
                    && (_walls == null || _walls.Count == 0 || _walls.Any(w => w.Id == wall.Id));
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }

        #endregion
    }
}
