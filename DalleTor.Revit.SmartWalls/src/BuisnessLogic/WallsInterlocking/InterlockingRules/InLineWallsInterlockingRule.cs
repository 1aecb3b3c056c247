using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;
using DalleTor.GeometryAnalyzer.ValueObjects;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using DalleTor.Revit.SmartWalls.Classes.DTO;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules
{
    /// <summary>
    /// Interlocks two walls that meet end to end in one line. The first wall's top tooth reaches
    /// over the second wall, whose lower part reaches under it; the second wall's top part and
    /// the first wall's lower part stop short by the vertical gap, and the horizontal gap parts
    /// the tooth from the lower part below it.
    /// </summary>
    public class InLineWallsInterlockingRule : IInterlockingRule
    {
        private const double Tolerance = 1e-3;

        public DocumentContainer DocH { get; set; }
        public WallEndInterlockConfiguration Config { get; set; }
        public WallByProfileByVectorsCreator WallByProfileByVectorsCreator { get; set; }
        public InterlockingSplitSchemaProvider InterlockingSchemaProvider { get; set; }

        public bool Predicate(InterlockingRuleArgs args)
        {
            WallToWallInterlockRequest request = args.Request;
            WallInterlockData first = GetData(request.FirstWall);
            WallInterlockData second = GetData(request.SecondWall);
            XYZ firstPoint = first.GetOriginalEnd(request.FirstWallEnd);
            XYZ secondPoint = second.GetOriginalEnd(request.SecondWallEnd);

            bool meet = new XYZ(firstPoint.X, firstPoint.Y, 0).IsAlmostEqualTo(new XYZ(secondPoint.X, secondPoint.Y, 0), Tolerance);
            bool inLine = GetOutward(first, request.FirstWallEnd).DotProduct(GetOutward(second, request.SecondWallEnd)) < Tolerance - 1;
            return meet && inLine;
        }

        /// <summary>
        /// New teeth by Config, the top tooth on the first wall.
        /// </summary>
        public InterlockingRuleResult Calculate(InterlockingRuleArgs args)
        {
            WallToWallInterlockRequest request = args.Request;
            WallInterlockData first = GetData(request.FirstWall);
            WallInterlockData second = GetData(request.SecondWall);
            EndInterlockSettings settings = request.Config.InterlockSettings;
            double step = GetStepElevation(first, second, settings);

            first.Ends.RemoveAll(e => e.End == request.FirstWallEnd);
            first.Ends.Add(new WallEndInterlockData { End = request.FirstWallEnd, PartnerKey = second.Key, PartnerEnd = request.SecondWallEnd, ToothPosition = InterlockToothPosition.Top, StepElevation = step, Settings = Copy(settings) });
            second.Ends.RemoveAll(e => e.End == request.SecondWallEnd);
            second.Ends.Add(new WallEndInterlockData { End = request.SecondWallEnd, PartnerKey = first.Key, PartnerEnd = request.FirstWallEnd, ToothPosition = InterlockToothPosition.Bottom, StepElevation = step, Settings = Copy(settings) });

            return Rebuild(request, first, second);
        }

        /// <summary>
        /// Changes the teeth stored on the walls: ChangePosition moves the top tooth to the other
        /// wall; Update and Modify make the teeth again by the request's setting.
        /// </summary>
        public InterlockingRuleResult Modify(InterlockingRuleArgs args)
        {
            WallToWallInterlockRequest request = args.Request;
            WallInterlockData first = GetData(request.FirstWall);
            WallInterlockData second = GetData(request.SecondWall);
            WallEndInterlockData firstEnd = first.GetEnd(request.FirstWallEnd);
            WallEndInterlockData secondEnd = second.GetEnd(request.SecondWallEnd);

            if (args.UpdateType == InterlockUpdateType.ChangePosition)
            {
                InterlockToothPosition position = firstEnd.ToothPosition;
                firstEnd.ToothPosition = secondEnd.ToothPosition;
                secondEnd.ToothPosition = position;
            }
            else
            {
                EndInterlockSettings settings = request.Config.InterlockSettings;
                double step = GetStepElevation(first, second, settings);
                firstEnd.Settings = Copy(settings);
                secondEnd.Settings = Copy(settings);
                firstEnd.StepElevation = step;
                secondEnd.StepElevation = step;
            }

            return Rebuild(request, first, second);
        }

        private InterlockingRuleResult Rebuild(WallToWallInterlockRequest request, WallInterlockData first, WallInterlockData second)
        {
            Wall firstWall = WallByProfileByVectorsCreator.Create(request.FirstWall, GetProfile(first));
            InterlockingSchemaProvider.Set(firstWall, first);
            Wall secondWall = WallByProfileByVectorsCreator.Create(request.SecondWall, GetProfile(second));
            InterlockingSchemaProvider.Set(secondWall, second);

            return new InterlockingRuleResult
            {
                Result = Result.Succeeded,
                Response = new WallToWallInterlockResponse { FirstWall = firstWall, SecondWall = secondWall }
            };
        }

        /// <summary>
        /// The stored data, or the wall as it stands for a wall with no interlock yet.
        /// </summary>
        private WallInterlockData GetData(Wall wall)
        {
            WallInterlockData data = InterlockingSchemaProvider.Get(wall);
            if (data != null)
            {
                return data;
            }

            Curve curve = ((LocationCurve)wall.Location).Curve;
            double levelElevation = (wall.Document.GetElement(wall.LevelId) as Level)?.Elevation ?? 0;
            XYZ start = curve.GetEndPoint(0);
            XYZ end = curve.GetEndPoint(1);
            return new WallInterlockData
            {
                Key = System.Guid.NewGuid(),
                StartX = start.X,
                StartY = start.Y,
                EndX = end.X,
                EndY = end.Y,
                BaseElevation = levelElevation + (wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)?.AsDouble() ?? 0),
                Height = wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0
            };
        }

        /// <summary>
        /// Horizontal direction from the wall's other end out through the end.
        /// </summary>
        private static XYZ GetOutward(WallInterlockData data, int end)
        {
            return (data.GetOriginalEnd(end) - data.GetOriginalEnd(1 - end)).Normalize();
        }

        /// <summary>
        /// The step lies below the top of the walls' common height by the top tooth's height, or
        /// at half that height for an Equal interlock.
        /// </summary>
        private static double GetStepElevation(WallInterlockData first, WallInterlockData second, EndInterlockSettings settings)
        {
            double bottom = System.Math.Max(first.BaseElevation, second.BaseElevation);
            double top = System.Math.Min(first.BaseElevation + first.Height, second.BaseElevation + second.Height);
            double toothHeight = settings.Type == InterlockType.Equal ? (top - bottom) / 2 : settings.TopToothHeight;
            return top - toothHeight;
        }

        /// <summary>
        /// The wall's elevation profile with the teeth of its interlocked ends, in its own plane:
        /// from the bottom at the start end along the bottom, up the end, back along the top and
        /// down the start end.
        /// </summary>
        private static ProfileByVectors GetProfile(WallInterlockData data)
        {
            XYZ start = data.GetOriginalEnd(0);
            XYZ direction = (data.GetOriginalEnd(1) - start).Normalize();
            double length = data.GetOriginalEnd(1).DistanceTo(start);
            double bottom = data.BaseElevation;
            double top = data.BaseElevation + data.Height;

            // Each point is (distance along the wall from its start, elevation).
            var points = new List<double[]> { new[] { -GetLowerReach(data.GetEnd(0)), bottom } };
            points.Add(new[] { length + GetLowerReach(data.GetEnd(1)), bottom });
            AddStep(points, data.GetEnd(1), length, 1);
            points.Add(new[] { length + GetUpperReach(data.GetEnd(1)), top });
            points.Add(new[] { -GetUpperReach(data.GetEnd(0)), top });
            AddStep(points, data.GetEnd(0), 0, -1);

            var corners = points.ConvertAll(p => new XYZ(start.X, start.Y, 0) + direction * p[0] + XYZ.BasisZ * p[1]);
            var vectors = new List<XYZ>();
            for (int i = 0; i < corners.Count; i++)
            {
                vectors.Add(corners[(i + 1) % corners.Count] - corners[i]);
            }

            return new ProfileByVectors(corners[0], vectors);
        }

        /// <summary>
        /// The two corners of the step at an interlocked end, going up the end (sign 1, the wall's
        /// end) or down it (sign -1, the wall's start).
        /// </summary>
        private static void AddStep(List<double[]> points, WallEndInterlockData end, double at, int sign)
        {
            if (end == null)
            {
                return;
            }

            double stepElevation = end.ToothPosition == InterlockToothPosition.Top
                ? end.StepElevation + end.Settings.HorizontalGap / 2
                : end.StepElevation - end.Settings.HorizontalGap / 2;
            double lower = at + sign * GetLowerReach(end);
            double upper = at + sign * GetUpperReach(end);
            if (sign > 0)
            {
                points.Add(new[] { lower, stepElevation });
                points.Add(new[] { upper, stepElevation });
            }
            else
            {
                points.Add(new[] { upper, stepElevation });
                points.Add(new[] { lower, stepElevation });
            }
        }

        /// <summary>
        /// How far the lower part reaches out past the meeting point (negative: stops short).
        /// </summary>
        private static double GetLowerReach(WallEndInterlockData end)
        {
            return end == null ? 0 : -end.Settings.VerticalGap / 2;
        }

        /// <summary>
        /// How far the upper part reaches out past the meeting point: the top tooth over the
        /// partner, or the recess that takes the partner's tooth.
        /// </summary>
        private static double GetUpperReach(WallEndInterlockData end)
        {
            if (end == null)
            {
                return 0;
            }

            return end.ToothPosition == InterlockToothPosition.Top
                ? end.Settings.TopToothLength - end.Settings.VerticalGap / 2
                : -(end.Settings.TopToothLength + end.Settings.VerticalGap / 2);
        }

        private static EndInterlockSettings Copy(EndInterlockSettings settings)
        {
            return new EndInterlockSettings
            {
                TopToothHeight = settings.TopToothHeight,
                TopToothLength = settings.TopToothLength,
                VerticalGap = settings.VerticalGap,
                HorizontalGap = settings.HorizontalGap,
                Type = settings.Type
            };
        }
    }
}
