using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
    /// <summary>
    /// Cuts a wall into pieces: the first piece keeps the original wall (unless its profile is
    /// edited), the others are new walls of its type, level and parameters; the gap is left between
    /// the pieces and the inserts go to the piece that holds them.
    /// </summary>
    internal static class WallPieces
    {
        private const double Tolerance = 1e-6;

        /// <summary>
        /// Checks the cut positions (distances along the line, or heights above the base) against
        /// the wall's extent and the minimal distance from its ends; Success when all fit.
        /// </summary>
        public static SplitResultEnum Check(List<double> cuts, double extent, double minimalDistance)
        {
            if (cuts.Count == 0)
                return SplitResultEnum.SplitElementNotFound;
            if (cuts.Any(c => c <= Tolerance || c >= extent - Tolerance))
                return SplitResultEnum.PointOutsideWall;
            if (cuts.Any(c => c < minimalDistance - Tolerance || extent - c < minimalDistance - Tolerance))
                return SplitResultEnum.DistFromEndIsTooSmall;
            return SplitResultEnum.Success;
        }

        /// <summary>
        /// Sorted cuts, without those nearer the previous one than the gap.
        /// </summary>
        public static List<double> Order(IEnumerable<double> cuts, double gap)
        {
            var ordered = new List<double>();
            foreach (double cut in cuts.OrderBy(c => c))
            {
                if (ordered.Count == 0 || cut - ordered.Last() > gap + Tolerance)
                    ordered.Add(cut);
            }

            return ordered;
        }

        /// <summary>
        /// Splits the wall along its line at the cuts when they pass the check; otherwise the wall
        /// is left as it is and listed invalid with the reason.
        /// </summary>
        public static void SplitAlongOrReport(DocumentContainer docH, WallInfo info, IEnumerable<double> cuts, SplitSettings settings, SplitResult result)
        {
            List<double> ordered = Order(cuts, settings.Gap);
            SplitResultEnum check = Check(ordered, info.Length, settings.MinimalDistanceFromEnd);
            if (check != SplitResultEnum.Success)
            {
                result.InvalidWalls.Add(Tuple.Create((Element)info.Wall, check));
                return;
            }

            SplitAlong(docH, info, ordered, settings.Gap);
            result.Result = Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Splits the wall along its location line at the distances from its start. A wall with an
        /// edited profile is made anew piece by piece, each with its part of the profile.
        /// </summary>
        public static List<WallSplitResult> SplitAlong(DocumentContainer docH, WallInfo info, List<double> cuts, double gap)
        {
            var pieces = new List<WallSplitResult>();
            var sketch = docH.Doc.GetElement(info.Wall.SketchId) as Sketch;
            foreach (double[] bounds in Bounds(cuts, info.Length, gap))
            {
                Line line = Line.CreateBound(info.PointAt(bounds[0]), info.PointAt(bounds[1]));
                Wall wall;
                if (pieces.Count == 0 && sketch == null)
                {
                    wall = info.Wall;
                    ((LocationCurve)wall.Location).Curve = line;
                }
                else
                {
                    wall = NewWall(docH, info, line, info.Height, info.BaseOffset, sketch == null ? null : ProfilePart(info, sketch, bounds[0], bounds[1]));
                }

                pieces.Add(new WallSplitResult(wall, bounds[0], bounds[1], false));
            }

            RestoreInserts(docH, info, pieces);
            if (sketch != null)
                docH.Doc.Delete(info.Wall.Id);
            return pieces;
        }

        /// <summary>
        /// The part of the wall's elevation profile between the distances along it.
        /// </summary>
        private static List<Curve> ProfilePart(WallInfo info, Sketch sketch, double from, double to)
        {
            List<XYZ> corners = sketch.Profile.Cast<CurveArray>().SelectMany(loop => loop.Cast<Curve>()).Select(c => c.GetEndPoint(0)).ToList();
            corners = Clip(Clip(corners, p => info.DistanceAlong(p) - from), p => to - info.DistanceAlong(p));
            return corners.Select((p, i) => (Curve)Line.CreateBound(p, corners[(i + 1) % corners.Count])).ToList();
        }

        /// <summary>
        /// The polygon's part where the side is not below zero.
        /// </summary>
        private static List<XYZ> Clip(List<XYZ> polygon, Func<XYZ, double> side)
        {
            var clipped = new List<XYZ>();
            for (int i = 0; i < polygon.Count; i++)
            {
                XYZ a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                double sideA = side(a), sideB = side(b);
                if (sideA >= 0)
                    clipped.Add(a);
                if (sideA * sideB < 0)
                    clipped.Add(a + (b - a) * (sideA / (sideA - sideB)));
            }

            return clipped;
        }

        /// <summary>
        /// Splits the wall at the heights above its base.
        /// </summary>
        public static List<WallSplitResult> SplitAtHeights(DocumentContainer docH, WallInfo info, List<double> cuts, double gap)
        {
            var pieces = new List<WallSplitResult>();
            double height = info.Height;
            double baseOffset = info.BaseOffset;
            foreach (double[] bounds in Bounds(cuts, height, gap))
            {
                Wall wall;
                if (pieces.Count == 0)
                {
                    wall = info.Wall;
                    wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).Set(bounds[1] - bounds[0]);
                }
                else
                {
                    wall = NewWall(docH, info, info.Line, bounds[1] - bounds[0], baseOffset + bounds[0]);
                }

                pieces.Add(new WallSplitResult(wall, bounds[0], bounds[1], true));
            }

            RestoreInserts(docH, info, pieces);
            return pieces;
        }

        private static void RestoreInserts(DocumentContainer docH, WallInfo info, List<WallSplitResult> pieces)
        {
            IWallInsertsRestorer restorer = new WallInsertsRestorer(docH);
            restorer.AddVoidCuts(restorer.RestoreInserts(info, pieces));
        }

        private static List<double[]> Bounds(List<double> cuts, double extent, double gap)
        {
            var bounds = new List<double[]>();
            double from = 0;
            foreach (double cut in cuts)
            {
                bounds.Add(new[] { from, cut - gap / 2 });
                from = cut + gap / 2;
            }

            bounds.Add(new[] { from, extent });
            return bounds;
        }

        /// <summary>
        /// A new wall like the original on the line, or on the profile when one is given.
        /// </summary>
        private static Wall NewWall(DocumentContainer docH, WallInfo info, Line line, double height, double baseOffset, List<Curve> profile = null)
        {
            Wall original = info.Wall;
            bool structural = original.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT)?.AsInteger() == 1;
            Wall wall = profile == null
                ? Wall.Create(docH.Doc, line, original.GetTypeId(), original.LevelId, height, baseOffset, original.Flipped, structural)
                : Wall.Create(docH.Doc, profile, original.GetTypeId(), original.LevelId, structural);
            CopyParameters(original, wall, BuiltInParameter.WALL_USER_HEIGHT_PARAM.ToString(), BuiltInParameter.WALL_BASE_OFFSET.ToString());
            return wall;
        }

        /// <summary>
        /// Copies the values of the writable parameters both elements have, except the named ones.
        /// </summary>
        internal static void CopyParameters(Element source, Element target, params string[] except)
        {
            foreach (Parameter parameter in source.Parameters.ToList())
            {
                string name = parameter.Definition.Name;
                Parameter copy = target.LookupParameter(name);
                if (except.Contains(name) || copy == null || copy.IsReadOnly || !parameter.HasValue || copy.StorageType != parameter.StorageType)
                    continue;

                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        copy.Set(parameter.AsDouble());
                        break;
                    case StorageType.Integer:
                        copy.Set(parameter.AsInteger());
                        break;
                    case StorageType.String:
                        copy.Set(parameter.AsString());
                        break;
                    case StorageType.ElementId:
                        copy.Set(parameter.AsElementId());
                        break;
                }
            }
        }
    }
}
