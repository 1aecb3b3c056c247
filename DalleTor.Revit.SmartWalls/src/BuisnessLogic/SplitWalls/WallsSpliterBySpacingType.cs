using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
    /// <summary>
    /// Splits walls vertically at the points the provider gives for each, with the gap and the
    /// minimal distance from the ends of the split settings. A wall whose points don't fit is
    /// left as it is and reported.
    /// </summary>
    public class WallsSpliterBySpacingType
    {
        private readonly DocumentContainer _docH;
        private readonly IValueProvider<WallInfo, List<XYZ>> _splitPointsProvider;

        public WallsSpliterBySpacingType(DocumentContainer docH, IValueProvider<WallInfo, List<XYZ>> splitPointsProvider)
        {
            _docH = docH;
            _splitPointsProvider = splitPointsProvider;
        }

        /// <summary>
        /// The spacing type is the one the provider was made for; Unknown when it decides per wall.
        /// </summary>
        public SplitResult SplitWalls(List<Wall> walls, SpacingType spacingType)
        {
            SplitSettings settings = SplitSettings.Load();
            var result = new SplitResult();
            foreach (Wall wall in walls)
            {
                var info = new WallInfo(wall);
                List<XYZ> points = _splitPointsProvider.Provide(info) ?? new List<XYZ>();
                WallPieces.SplitAlongOrReport(_docH, info, points.Select(info.DistanceAlong), settings, result);
            }

            return result;
        }
    }
}
