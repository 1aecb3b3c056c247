/*
 * Builds the entries of the two modeless menus: the split menu and the interlock split menu. Each
 * entry is an ActionCommandItem named by its action key, with a display name and tooltip looked up
 * through Localization and a callback that passes the key to CoreActionRunner. Divider entries
 * carry only the Separator name. CoreActionRunner is assigned in the class's static constructor,
 * so it is in place before any entry can be clicked.
 */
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
        /// <summary>
        /// Add compares action keys against this value, so any key equal to it would become a
        /// divider rather than a command.
        /// </summary>
        private const string Separator = "--Separator--";

        /// <summary>
        /// Runs Core with the action; set by ModelessMenuCommandProvider.Core.cs, which compiles
        /// with Core.
        /// </summary>
        public static Action<string> CoreActionRunner { get; set; }

        /// <summary>
        /// The order of the Add calls is the order of the entries in the menu, and each Separator
        /// starts a new group.
        /// </summary>
        public ActionCommandProvider GetCommandProvider()
        {
            var provider = new ActionCommandProvider();
            Add(provider, "cOpenSplitSettings");
            Add(provider, Separator);
            Add(provider, "cSplitWallsInHalf");
            Add(provider, "cSplitWallsByMaximalSpacing");
            Add(provider, "cSplitWallsFromStart");
            Add(provider, "cSplitWallsFromEnd");
            Add(provider, "cSplitWallsFromBoth");
            Add(provider, "cSplitWallsFromPickedEnd");
            Add(provider, "cSplitWallsByNumber");
            Add(provider, Separator);
            Add(provider, "cSplitWallsByMiddle");
            Add(provider, "cSplitWallsInMiddle");
            Add(provider, Separator);
            Add(provider, "cSplitWallsByOpenings");
            Add(provider, "cSplitWallsByOpeningsMiddle");
            Add(provider, "cSplitWallsInMiddleBetweenOpeningEdges");
            Add(provider, "cSplitWallsInMiddleBetweenOpeningEdgesAndOpeningsMiddle");
            Add(provider, Separator);
            Add(provider, "cSplitWallsBySelectedGrids");
            Add(provider, "cSplitWallsByAllGrids");
            Add(provider, "cSplitWallsBySelectedReferencePlanes");
            Add(provider, "cSplitWallsByAllReferencePlanes");
            Add(provider, Separator);
            Add(provider, "cSplitWallsByCoreFace");
            Add(provider, "cSplitWallsByCoreCenter");
            Add(provider, "cSplitWallsByBoundary");
            Add(provider, Separator);
            Add(provider, "cHorizontalSplitSettings");
            Add(provider, "cSplitHorizontally");
            Add(provider, "cSplitWallsByLevel");
            Add(provider, "cSplitWallsByReferencePlaneHorizontal");
            Add(provider, Separator);
            Add(provider, "cDoorSplitSettings");
            Add(provider, "cSplitWallAroundDoorOpening");
            return provider;
        }

        /// <summary>
        /// Same scheme as GetCommandProvider: a settings entry, a divider, then the four interlock
        /// split actions.
        /// </summary>
        public ActionCommandProvider GetInterlockSplitCommandProvider()
        {
            var provider = new ActionCommandProvider();
            Add(provider, "cOpenInterlockSplitSettings");
            Add(provider, Separator);
            Add(provider, "cSplitByInterlockingSettings");
            Add(provider, "cUpdateInterlockSplit");
            Add(provider, "cModifyInterlockSplit");
            Add(provider, "cChangeOrderOfInterlockSplit");
            return provider;
        }

        private static void Add(ActionCommandProvider provider, string action)
        {
            // A divider gets no display name, tooltip or callback, so no Localization lookup is
            // made for it.
            if (action == Separator)
            {
                provider.Commands.Add(new ActionCommandItem { Name = Separator });
                return;
            }

            // The tooltip key is the action key plus "Tooltip", for example
            // "cSplitWallsInHalfTooltip". The callback ignores its uiDoc argument and hands only
            // the captured key to CoreActionRunner.
            provider.Commands.Add(new ActionCommandItem
            {
                Name = action,
                DisplayName = Localization.GetString(action),
                Tooltip = Localization.GetString(action + "Tooltip"),
                CommandActionCallback = uiDoc => CoreActionRunner(action),
            });
        }
    }
}
