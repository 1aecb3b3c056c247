/*
 * Gathers the datum elements a horizontal split can use, wrapped and sorted by ascending
 * elevation. For SpacingType.Levels these are the levels; for any other spacing type they are the
 * reference planes whose normal points straight up or down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanes;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanesByElements
{
    /// <summary>
    /// The datum planes of a document a horizontal split can use, from the elements that make
    /// them: the levels (SpacingType.Levels) or the horizontal reference planes, by elevation.
    /// </summary>
    public class HorizontalDatumPlanesByElementsProvider : IValueProvider<Document, List<HorizontalSplitDatumPlane>>
    {
        private readonly SpacingType _spacingType;

        public HorizontalDatumPlanesByElementsProvider(SpacingType spacingType)
        {
            _spacingType = spacingType;
        }

        public BuiltInCategory Category
        {
            // OST_CLines is the reference plane category, and it is used for every spacing type
            // except Levels.
            get { return _spacingType == SpacingType.Levels ? BuiltInCategory.OST_Levels : BuiltInCategory.OST_CLines; }
        }

        public bool Fits(Element element)
        {
            // A horizontal plane has |Normal.Z| = 1, so a normal of (0, 0, -1) fits as well as (0,
            // 0, 1).
            return _spacingType == SpacingType.Levels
                ? element is Level
                : element is ReferencePlane plane && Math.Abs(Math.Abs(plane.Normal.Z) - 1) < 1e-6;
        }

        public List<HorizontalSplitDatumPlane> Provide(Document input)
        {
            // Every non-type element of the document is tested with Fits; Category plays no part
            // here.
            return new FilteredElementCollector(input).WhereElementIsNotElementType().Where(Fits)
                .Select(e => new HorizontalSplitDatumPlane(e)).OrderBy(p => p.Elevation).ToList();
        }
    }
}
