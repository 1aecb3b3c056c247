using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.Selection
{
    /// <summary>
    /// Lets the user pick only the walls the predicate accepts.
    /// </summary>
    public class StraightWallSelectionFilter : ISelectionFilter
    {
        private readonly Predicate<Element> _predicate;

        public StraightWallSelectionFilter(Predicate<Element> predicate)
        {
            _predicate = predicate;
        }

        /// <summary>
        /// A straight wall: its location is a line.
        /// </summary>
        public static bool IsStraightWall(Element element)
        {
            return element is Wall wall && (wall.Location as LocationCurve)?.Curve is Line;
        }

        /// <summary>
        /// A straight wall of a basic wall type, as stacked and curtain walls can't be split.
        /// </summary>
        public static bool IsBasicWall(Element element)
        {
            return IsStraightWall(element) && ((Wall)element).WallType?.Kind == WallKind.Basic;
        }

        public bool AllowElement(Element elem)
        {
            return _predicate(elem);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
