using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DalleTor.ElementUtils;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.Selection
{
    /// <summary>
    /// The doors an action works on: the selected doors hosted by walls, or, with none selected,
    /// the ones the user picks.
    /// </summary>
    public static class DoorSelectionManager
    {
        /// <summary>
        /// Null when the prompt is cancelled.
        /// </summary>
        public static List<FamilyInstance> GetSelectedDoorsWithWallHostOrPrompt(UIDocument uiDoc, string prompt)
        {
            List<Element> doors = SelectionUtils.GetSelectedOrPickedElements(uiDoc, new DoorWithWallHostSelectionFilter(), prompt);
            return doors?.OfType<FamilyInstance>().ToList();
        }

        private class DoorWithWallHostSelectionFilter : ISelectionFilter
        {
            public bool AllowElement(Element elem)
            {
                return elem is FamilyInstance door && door.Host is Wall
                    && door.Category?.Id == new ElementId(BuiltInCategory.OST_Doors);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }
    }
}
