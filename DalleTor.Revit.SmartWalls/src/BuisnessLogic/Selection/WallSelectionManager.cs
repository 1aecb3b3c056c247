using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DalleTor.ElementUtils;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.Selection
{
    /// <summary>
    /// The walls an action works on: the selected ones the filter accepts, or, with none selected,
    /// the ones the user picks.
    /// </summary>
    public static class WallSelectionManager
    {
        /// <summary>
        /// Null when the prompt is cancelled.
        /// </summary>
        public static List<Wall> GetSelectedWallsOrPrompt(UIDocument uiDoc, string prompt, ISelectionFilter filter)
        {
            List<Element> elements = SelectionUtils.GetSelectedOrPickedElements(uiDoc, filter, prompt);
            return elements == null ? null : ElementWallsToWalls(elements);
        }

        /// <summary>
        /// As many walls as asked for: the selected ones if they are that many, else picked one by
        /// one; isCanceled tells that the user pressed Esc before all were picked.
        /// </summary>
        public static List<Wall> GetSpecificNumberOfWallsOrPrompt(UIDocument uiDoc, string prompt, ISelectionFilter filter, int count, out bool isCanceled)
        {
            isCanceled = false;
            List<Wall> walls = ElementWallsToWalls(SelectionUtils.GetSelectionElements(uiDoc).Where(filter.AllowElement).ToList());
            SelectionUtils.ClearSelection(uiDoc);
            if (walls.Count == count)
                return walls;

            walls = new List<Wall>();
            while (walls.Count < count)
            {
                var wall = SelectionUtils.PromptUserToSelectInModel(uiDoc, ObjectType.Element, filter, prompt, false) as Wall;
                if (wall == null)
                {
                    isCanceled = true;
                    break;
                }

                if (!walls.Any(w => w.Id == wall.Id))
                    walls.Add(wall);
            }

            return walls;
        }

        public static List<Wall> ElementWallsToWalls(List<Element> elements)
        {
            return elements.OfType<Wall>().ToList();
        }
    }
}
