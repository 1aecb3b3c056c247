using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers
{
    /// <summary>
    /// The split points of a wall by a spacing rule, laid out with the panel length and the
    /// number of splits of the split settings. Rules that lay out panels keep off the ends by the
    /// minimal distance; the fixed rules (half, openings, number) give their points as they are.
    /// </summary>
    public class SplitPointsProvider : IValueProvider<WallInfo, List<XYZ>>
    {
        protected readonly DocumentContainer _docH;
        private readonly SpacingType _spacingType;
        protected readonly SplitSettings _settings;

        public SplitPointsProvider(DocumentContainer docH, SpacingType spacingType)
        {
            _docH = docH;
            _spacingType = spacingType;
            _settings = SplitSettings.Load();
        }

        public virtual List<XYZ> Provide(WallInfo input)
        {
            return Distances(input).Select(input.PointAt).ToList();
        }

        private List<double> Distances(WallInfo wall)
        {
            double length = wall.Length;
            double panel = _settings.PanelLength;
            List<double[]> openings = wall.OpeningIntervals();
            switch (_spacingType)
            {
                case SpacingType.Half:
                    return new List<double> { length / 2 };
                case SpacingType.AsMuchAsPossible:
                    // As few equal panels as keep each within the panel length.
                    int count = (int)Math.Ceiling(length / panel - 1e-9);
                    return Enumerable.Range(1, Math.Max(count - 1, 0)).Select(i => length * i / count).ToList();
                case SpacingType.FromStart:
                    return Series(0, length, panel);
                case SpacingType.FromEnd:
                    return Series(length, 0, -panel);
                case SpacingType.FromBoth:
                    var both = new List<double>();
                    int k = 1;
                    for (; length - 2 * k * panel >= Math.Max(_settings.MinimalDistanceFromEnd, 1e-6); k++)
                    {
                        both.Add(k * panel);
                        both.Add(length - k * panel);
                    }

                    // Where the rest between the panels from both ends is longer than a panel,
                    // it is cut in its middle.
                    if (length - 2 * (k - 1) * panel > panel + 1e-6)
                        both.Add(length / 2);
                    return both;
                case SpacingType.WallMiddle:
                    return Centred(0, length, 0);
                case SpacingType.WallMiddleAtIntervals:
                    return Centred(0, length, panel / 2);
                case SpacingType.OpeningEdges:
                    return openings.SelectMany(o => o).ToList();
                case SpacingType.OpeningsMiddle:
                    return openings.Select(o => (o[0] + o[1]) / 2).ToList();
                case SpacingType.WallMiddleAtIntervalsBetweenFeatureEdges:
                    return BetweenOpenings(openings, length);
                case SpacingType.WallMiddleAtIntervalsBetweenOpeningEdgesAndOpeningsMiddle:
                    return BetweenOpenings(openings, length).Concat(openings.Select(o => (o[0] + o[1]) / 2)).ToList();
                case SpacingType.ByNumberOfSplits:
                    int splits = _settings.NumberOfSplits;
                    return Enumerable.Range(1, Math.Max(splits, 0)).Select(i => length * i / (splits + 1)).ToList();
                default:
                    return new List<double>();
            }
        }

        /// <summary>
        /// Every panel length from the start towards the end (step below zero: from the end back),
        /// while the rest is at least the minimal distance.
        /// </summary>
        private List<double> Series(double start, double end, double step)
        {
            var points = new List<double>();
            for (double t = start + step; (end - t) * Math.Sign(step) >= Math.Max(_settings.MinimalDistanceFromEnd, 1e-6); t += step)
                points.Add(t);
            return points;
        }

        /// <summary>
        /// Points every panel length both ways from the middle of the stretch shifted by the offset
        /// (zero: a split at the middle; half a panel: a panel centred on the middle), that keep the
        /// minimal distance from the stretch's ends.
        /// </summary>
        private List<double> Centred(double from, double to, double offset)
        {
            double middle = (from + to) / 2;
            double margin = Math.Max(_settings.MinimalDistanceFromEnd, 1e-6);
            var points = new List<double>();
            for (double d = offset; middle + d <= to - margin; d += _settings.PanelLength)
            {
                points.Add(middle + d);
                if (d > 0)
                    points.Add(middle - d);
            }

            return points.OrderBy(p => p).ToList();
        }

        /// <summary>
        /// Panels centred in each stretch of wall between the wall's ends and the openings' edges.
        /// </summary>
        private List<double> BetweenOpenings(List<double[]> openings, double length)
        {
            var edges = new List<double> { 0 };
            edges.AddRange(openings.SelectMany(o => o));
            edges.Add(length);
            var points = new List<double>();
            for (int i = 0; i + 1 < edges.Count; i += 2)
                points.AddRange(Centred(edges[i], edges[i + 1], _settings.PanelLength / 2));
            return points;
        }
    }
}
