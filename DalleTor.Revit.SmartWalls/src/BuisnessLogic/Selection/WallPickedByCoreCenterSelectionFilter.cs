/*
 * Accepts, while the user picks, only straight walls other than the wall to split whose core
 * centre plane crosses that wall strictly between its ends.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.Selection
{
    /// <summary>
    /// Lets the user pick the straight walls whose core centre crosses the wall to split.
    /// </summary>
    public class WallPickedByCoreCenterSelectionFilter : ISelectionFilter
    {
        private readonly Document _doc;
        private readonly WallInfo _wall;

        public WallPickedByCoreCenterSelectionFilter(Document doc, Wall wall)
        {
            _doc = doc;
            _wall = new WallInfo(wall);
        }

        public bool AllowElement(Element elem)
        {
            // The wall to split is held inside a WallInfo, so it is compared by id through
            // _wall.Wall.
            if (!(elem is Wall wall) || wall.Id == _wall.Wall.Id || !StraightWallSelectionFilter.IsStraightWall(wall))
                return false;

            double[] offsets = SplitPointByCoreFacesProvider.CoreFaceOffsets(wall);
            // The mean of the two core face offsets is the core centre; offsets of 0.1 and 0.5 ft
            // give 0.3 ft.
            var plane = SplitPointByCoreFacesProvider.CorePlane(wall, (offsets[0] + offsets[1]) / 2);
            double? crossing = SplitPointByCoreFacesProvider.Crossing(_wall, plane.Item1, plane.Item2);
            // A null crossing compares false and is refused, and so is a crossing at exactly 0 or
            // at the wall's length.
            return crossing > 0 && crossing < _wall.Length;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
