using System;
using Ac.Mui;
using DalleTor.CommonControls.Models.Commands;

namespace DalleTor.Revit.SmartWalls.UI.ModelessMenu.Commands
{
    /// <summary>
    /// The commands of the two modeless menus: the split commands and the interlock split
    /// commands, which the ribbon does not list. Each runs Core with its action, the case of
    /// Core.StartProtected it stands for.
    /// </summary>
    public partial class ModelessMenuCommandProvider
    {
        private const string Separator = "--Separator--";

        /// <summary>
        /// Runs Core with the action; set by ModelessMenuCommandProvider.Core.cs, which compiles
        /// with Core.
        /// </summary>
        public static Action<string> CoreActionRunner { get; set; }

        public ActionCommandProvider GetCommandProvider()
        {
            var provider = new ActionCommandProvider();
            Add(provider, "cOpenSplitSettings", "Split settings", "Sets the spacing of the vertical splits.");
            Add(provider, Separator);
            Add(provider, "cSplitWallsInHalf", "Split in half", "Splits the selected walls in their middle.");
            Add(provider, "cSplitWallsByMaximalSpacing", "Split by maximal spacing", "Splits the selected walls into as few parts as the maximal spacing allows.");
            Add(provider, "cSplitWallsFromStart", "Split from start", "Splits the selected walls by the spacing from their start.");
            Add(provider, "cSplitWallsFromEnd", "Split from end", "Splits the selected walls by the spacing from their end.");
            Add(provider, "cSplitWallsFromBoth", "Split from both ends", "Splits the selected walls by the spacing from both ends.");
            Add(provider, "cSplitWallsFromPickedEnd", "Split from picked end", "Splits a wall by the spacing from the end you pick.");
            Add(provider, "cSplitWallsByNumber", "Split by number of parts", "Splits the selected walls into the set number of parts.");
            Add(provider, Separator);
            Add(provider, "cSplitWallsByMiddle", "Split at wall middle", "Splits the selected walls at their middle.");
            Add(provider, "cSplitWallsInMiddle", "Split from middle at intervals", "Splits the selected walls by the spacing from their middle.");
            Add(provider, Separator);
            Add(provider, "cSplitWallsByOpenings", "Split at opening edges", "Splits the selected walls at the edges of their openings.");
            Add(provider, "cSplitWallsByOpeningsMiddle", "Split at openings middle", "Splits the selected walls at the middle of their openings.");
            Add(provider, "cSplitWallsInMiddleBetweenOpeningEdges", "Split between opening edges", "Splits the selected walls in the middle between the edges of their openings.");
            Add(provider, "cSplitWallsInMiddleBetweenOpeningEdgesAndOpeningsMiddle", "Split between opening edges and middles", "Splits the selected walls in the middle between opening edges and opening middles.");
            Add(provider, Separator);
            Add(provider, "cSplitWallsBySelectedGrids", "Split by selected grids", "Splits the selected walls where the grids you pick cross them.");
            Add(provider, "cSplitWallsByAllGrids", "Split by all grids", "Splits the selected walls where any grid crosses them.");
            Add(provider, "cSplitWallsBySelectedReferencePlanes", "Split by selected reference planes", "Splits the selected walls where the reference planes you pick cross them.");
            Add(provider, "cSplitWallsByAllReferencePlanes", "Split by all reference planes", "Splits the selected walls where any reference plane crosses them.");
            Add(provider, Separator);
            Add(provider, "cSplitWallsByCoreFace", "Split at core face", "Splits a wall where the core face of a wall you pick meets it.");
            Add(provider, "cSplitWallsByCoreCenter", "Split at core center", "Splits a wall where the core center of a wall you pick meets it.");
            Add(provider, "cSplitWallsByBoundary", "Split by top boundary", "Splits the selected walls at the breaks of their top boundary.");
            Add(provider, Separator);
            Add(provider, "cHorizontalSplitSettings", "Horizontal split settings", "Sets the spacing of the horizontal splits.");
            Add(provider, "cSplitHorizontally", "Split horizontally", "Splits the selected walls horizontally by the spacing.");
            Add(provider, "cSplitWallsByLevel", "Split by levels", "Splits the selected walls horizontally at the levels.");
            Add(provider, "cSplitWallsByReferencePlaneHorizontal", "Split by horizontal reference planes", "Splits the selected walls horizontally at the reference planes.");
            Add(provider, Separator);
            Add(provider, "cDoorSplitSettings", "Door split settings", "Sets how walls are split around doors.");
            Add(provider, "cSplitWallAroundDoorOpening", "Split around door", "Splits the wall of each selected door at both edges of its opening.");
            return provider;
        }

        public ActionCommandProvider GetInterlockSplitCommandProvider()
        {
            var provider = new ActionCommandProvider();
            Add(provider, "cOpenInterlockSplitSettings", "Interlock settings", "Sets the teeth and gaps of the interlocks.");
            Add(provider, Separator);
            Add(provider, "cSplitByInterlockingSettings", "Add interlocks", "Gives the ends of the selected walls that meet other walls interlocking teeth.");
            Add(provider, "cUpdateInterlockSplit", "Update interlocks", "Rebuilds the interlocks of the selected walls by the current settings.");
            Add(provider, "cModifyInterlockSplit", "Modify interlocks", "Edits the settings of the interlocks of the selected walls.");
            Add(provider, "cChangeOrderOfInterlockSplit", "Change interlock position", "Moves the top tooth of the interlocks of the selected walls to the other wall.");
            return provider;
        }

        private static void Add(ActionCommandProvider provider, string action, string displayName = null, string tooltip = null)
        {
            if (action == Separator)
            {
                provider.Commands.Add(new ActionCommandItem { Name = Separator });
                return;
            }

            provider.Commands.Add(new ActionCommandItem
            {
                Name = action,
                DisplayName = Localization.GetString(action, displayName),
                Tooltip = Localization.GetString(action + "Tooltip", tooltip),
                CommandActionCallback = uiDoc => CoreActionRunner(action),
            });
        }
    }
}
