using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers
{
    /// <summary>
    /// The split points of a wall at the corners of its top boundary: where the top of its
    /// elevation profile changes direction. A wall without an edited profile has a straight top
    /// and gives none.
    /// </summary>
    public class SplitPointsByTopBoundaryProvider : SplitPointsProvider
    {
        public SplitPointsByTopBoundaryProvider(DocumentContainer docH, SpacingType spacingType)
            : base(docH, spacingType)
        {
        }

        public override List<XYZ> Provide(WallInfo input)
        {
            var sketch = _docH.Doc.GetElement(input.Wall.SketchId) as Sketch;
            if (sketch == null)
                return new List<XYZ>();

            List<XYZ> corners = sketch.Profile.Cast<CurveArray>().SelectMany(loop => loop.Cast<Curve>())
                .Select(curve => curve.GetEndPoint(0)).ToList();
            double bottom = corners.Min(p => p.Z);

            // Corners above the bottom edge, away from the wall's ends, are the top boundary's.
            return corners.Where(p => p.Z > bottom + 1e-6)
                .Select(input.DistanceAlong)
                .Where(d => d >= _settings.MinimalDistanceFromEnd && d <= input.Length - _settings.MinimalDistanceFromEnd)
                .Select(d => System.Math.Round(d, 6)).Distinct().OrderBy(d => d)
                .Select(input.PointAt).ToList();
        }
    }
}
