/*
 * Builds the dockable-panel version of the add-in's command menu and returns it as a DocableMenu
 * model for another part of the add-in to display. It first sets the UI language, then creates one
 * DockableMenuItem per command, and only then places the items into groups, so the order of the
 * grouping calls sets the display order. The groups are added as decompose, gaps and split,
 * followed by gravity points only when the static flag in CreateMenu is set. Help and about items
 * are built but never reach the returned menu, and there is no update entry or license check as in
 * the ribbon drop-down.
 */
using System;
using System.Windows.Forms;
using Ac.AppApi.Controllers;
using Ac.AppApi.Controllers.Interfaces;
using Ac.AppApi.Models.Menu;
using Ac.Mui;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking;
using DalleTor.Revit.SmartWalls.Commands;
using DalleTor.Revit.SmartWalls.Menu;
using DalleTor.Revit.SmartWalls.Properties;
using DalleTor.Utilities.AppDomainUtils;
using Autodesk.Revit.UI;


namespace DalleTor.Revit.SmartWalls.Applications
{




    /// <summary>
    /// Derives from MarshalByRefObject so it can be called across application domains.
    /// </summary>
    [Serializable]
    public class DocableAppLauncher : MarshalByRefObject, IDocableMenuCreator
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DocableAppLauncher()
        {
        }



        /// <summary>
        /// Builds the dockable menu with the same commands as the ribbon drop-down, grouped into
        /// decompose, gaps, split and gravity point groups.
        /// </summary>
        public DocableMenu CreateDocableAplicationMenus(UIApplication uiApp)
        {
            // Set first so all captions below use the chosen language.
            Localization.Language
                    = ConfigAppDomain.GetDesiredLanguage();
            // Every item is given this assembly's location as its assembly path. Each item
            // therefore loads its command class from the same file that holds this launcher.
            string assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;

            // The groups appear in the order they are added to MenuGroups below. Items that are
            // created but never placed in an added group do not appear in the menu.
            DocableMenu docableMenu = new DocableMenu();

            // The id and the class name are both the command type's full name, matching the ribbon
            // Command ids in CreateMenu. Although the local variable shares the type's name,
            // typeof still resolves to the command class because it only accepts a type.
            DockableMenuItem cDecomposeWallsConfiguration = new DockableMenuItem(typeof(cDecomposeWallsConfiguration).FullName,
            Localization.GetString("commandDecomposeWallsConfiguration"), assemblyPath, typeof(cDecomposeWallsConfiguration).FullName);
            // Each tooltip uses the caption key with "Tooltip" appended, so a new command needs
            // both resource strings.
            cDecomposeWallsConfiguration.ToolTip = Localization.GetString("commandDecomposeWallsConfigurationTooltip");
       

            // Shown later in the gaps group, not the decompose group, even though it is built
            // among the configuration items.
            DockableMenuItem cGapByType = new DockableMenuItem(typeof(cGapByType).FullName,
                Localization.GetString("commandGapByTypeConfiguration"),
                assemblyPath, typeof(cGapByType).FullName);
            cGapByType.ToolTip = Localization.GetString("commandGapByTypeConfigurationTooltip");
       

            DockableMenuItem cConfiguration = new DockableMenuItem(typeof(cConfiguration).FullName,
                Localization.GetString("commandConfiguration"), assemblyPath, typeof(cConfiguration).FullName);
            cConfiguration.ToolTip = Localization.GetString("commandConfigurationTooltip");
        

            // The caption key here is the command class name itself rather than a "command…" key.
            // cShowModelessMenu, cInterlockSplitMenu and cJoinWalls follow the same pattern.
            DockableMenuItem cDecomposeWallsLinkConfig = new DockableMenuItem(typeof(cDecomposeWallsLinkConfig).FullName,
            Localization.GetString("cDecomposeWallsLinkConfig"), assemblyPath, typeof(cDecomposeWallsLinkConfig).FullName);
            cDecomposeWallsLinkConfig.ToolTip = Localization.GetString("cDecomposeWallsLinkConfigTooltip");



            // This group gets a caption with a fallback text but no items, and it is never added
            // to the menu.
            DocableMenuGroup docableMenuGroupConfiguration = new DocableMenuGroup();
            docableMenuGroupConfiguration.Definition.Text =
                Localization.GetString("groupConfiguration", "Configuration");
        



            // Placed first in the decompose group, the same position it has at the top of the
            // ribbon drop-down.
            DockableMenuItem cModifyElements = new DockableMenuItem(typeof(cModifyElements).FullName,
                Localization.GetString("commandModifyElements"), assemblyPath, typeof(cModifyElements).FullName);
            cModifyElements.ToolTip = Localization.GetString("commandModifyElementsTooltip");
      

            DockableMenuItem cShowModelessMenu = new DockableMenuItem(typeof(cShowModelessMenu).FullName,
                Localization.GetString("cShowModelessMenu"), assemblyPath, typeof(cShowModelessMenu).FullName);
            cShowModelessMenu.ToolTip = Localization.GetString("cShowModelessMenuTooltip");
      
      

            DockableMenuItem cInterlockSplitMenu = new DockableMenuItem(typeof(cInterlockSplitMenu).FullName,
                Localization.GetString("cInterlockSplitMenu"), assemblyPath, typeof(cInterlockSplitMenu).FullName);
            cInterlockSplitMenu.ToolTip = Localization.GetString("cInterlockSplitMenuTooltip");
       


            DockableMenuItem cDecomposeWalls = new DockableMenuItem(typeof(cDecomposeWalls).FullName,
                Localization.GetString("commandDecomoseWalls"), assemblyPath, typeof(cDecomposeWalls).FullName);
            cDecomposeWalls.ToolTip = Localization.GetString("commandDecomoseWallsTooltip");
        

            DockableMenuItem cCustomDisAllow = new DockableMenuItem(typeof(cCustomDisAllow).FullName,
                Localization.GetString("commandCustomDisAllow"), assemblyPath, typeof(cCustomDisAllow).FullName);
            cCustomDisAllow.ToolTip = Localization.GetString("commandCustomDisAllowTooltip");
       

            DockableMenuItem cCustomAllow = new DockableMenuItem(typeof(cCustomAllow).FullName,
                Localization.GetString("commandCustomAllow"), assemblyPath, typeof(cCustomAllow).FullName);
            cCustomAllow.ToolTip = Localization.GetString("commandCustomAllowTooltip");
      

            // Resets gaps to their default values. It sits in the gaps group between the
            // allow/disallow items and the on-click items.
            DockableMenuItem changeGap = new DockableMenuItem(typeof(cChangeGap).FullName,
                Localization.GetString("commandChangeGapToDefault"), assemblyPath, typeof(cChangeGap).FullName);
            changeGap.ToolTip = Localization.GetString("commandChangeGapToDefaultTooltip");
      

            DockableMenuItem commandOnClick = new DockableMenuItem(typeof(cOnClick).FullName,
                Localization.GetString("commandOnClickShorten"), assemblyPath, typeof(cOnClick).FullName);
            commandOnClick.ToolTip = Localization.GetString("commandOnClickShortenTooltip");

            DockableMenuItem commandOnClickLengthen = new DockableMenuItem(typeof(cOnClickLengthen).FullName,
                Localization.GetString("commandOnClickLengthen"), assemblyPath, typeof(cOnClickLengthen).FullName);
            commandOnClickLengthen.ToolTip = Localization.GetString("commandOnClickLengthenTooltip");

            DockableMenuItem commandOnClickReverse = new DockableMenuItem(typeof(cOnClickReverse).FullName,
                Localization.GetString("commandOnClickReverse"), assemblyPath, typeof(cOnClickReverse).FullName);
            commandOnClickReverse.ToolTip = Localization.GetString("commandOnClickReverseTooltip");

            DockableMenuItem cJoinWalls = new DockableMenuItem(typeof(cJoinWalls).FullName,
                Localization.GetString("cJoinWalls"), assemblyPath, typeof(cJoinWalls).FullName);
            cJoinWalls.ToolTip = Localization.GetString("cJoinWallsTooltip");
      


            // The fifth argument is the icon, and null gives no image. Only help and about pass a
            // real bitmap.
            DockableMenuItem insertGravityPoints = new DockableMenuItem(typeof(cInsertGravityPoints).FullName,
                Localization.GetString("menuItemInsertGravityPoints"), assemblyPath, typeof(cInsertGravityPoints).FullName, null);
            insertGravityPoints.ToolTip = Localization.GetString("menuItemInsertGravityPointsTooltip");



            DockableMenuItem insertOneGravityPoints = new DockableMenuItem(typeof(cInsertOneGravityPoint).FullName,
                Localization.GetString("menuItemInsertOneGravityPoint"), assemblyPath, typeof(cInsertOneGravityPoint).FullName, null);
            insertOneGravityPoints.ToolTip = Localization.GetString("menuItemInsertOneGravityPointTooltip");
      



            // The group caption reuses the decompose command's string.
            DocableMenuGroup docableMenuGroupDecompose = new DocableMenuGroup();
            docableMenuGroupDecompose.Definition.Text = Localization.GetString("commandDecomoseWalls");
            // This group keeps the ribbon's order from cModifyElements through cDecomposeWalls,
            // but it omits the separator that follows cModifyElements in the ribbon.
            docableMenuGroupDecompose.MenuItems.Add(cModifyElements);
            docableMenuGroupDecompose.MenuItems.Add(cDecomposeWallsConfiguration);
            docableMenuGroupDecompose.MenuItems.Add(cDecomposeWallsLinkConfig);
            docableMenuGroupDecompose.MenuItems.Add(cDecomposeWalls);
            docableMenu.MenuGroups.Add(docableMenuGroupDecompose);


            // This single group collects what the ribbon splits across three separator-bounded
            // sections: gap type and allow settings, change gap, and the on-click and join
            // commands. Their relative order is unchanged.
            DocableMenuGroup docableMenuGroupIGaps = new DocableMenuGroup();
            docableMenuGroupIGaps.Definition.Text = Localization.GetString("globalCaptionWallGaps");
            docableMenuGroupIGaps.MenuItems.Add(cGapByType);
            docableMenuGroupIGaps.MenuItems.Add(cConfiguration);
            docableMenuGroupIGaps.MenuItems.Add(cCustomDisAllow);
            docableMenuGroupIGaps.MenuItems.Add(cCustomAllow);
            docableMenuGroupIGaps.MenuItems.Add(changeGap);
            docableMenuGroupIGaps.MenuItems.Add(commandOnClick);
            docableMenuGroupIGaps.MenuItems.Add(commandOnClickLengthen);
            docableMenuGroupIGaps.MenuItems.Add(commandOnClickReverse);
            docableMenuGroupIGaps.MenuItems.Add(cJoinWalls);
            docableMenu.MenuGroups.Add(docableMenuGroupIGaps);

            // The split group holds the modeless menu and interlock split commands, in the same
            // order as the ribbon.
            DocableMenuGroup docableMenuGroupSplit = new DocableMenuGroup();
            docableMenuGroupSplit.Definition.Text = Localization.GetString("docableMenuGroupSplit");
            docableMenuGroupSplit.MenuItems.Add(cShowModelessMenu);
            docableMenuGroupSplit.MenuItems.Add(cInterlockSplitMenu);
            docableMenu.MenuGroups.Add(docableMenuGroupSplit);

            // Follows the same flag as the ribbon so both menus offer the same gravity point
            // commands.
            if (CreateMenu._includeInsertGravityPointFunctionality)
            {
                // The group and its captions are only created when the flag is true. The two
                // gravity items above are still built when it is false but are simply discarded.
                DocableMenuGroup docableMenuGroupIGravityPoints = new DocableMenuGroup();
                docableMenuGroupIGravityPoints.Definition.Text = Localization.GetString("globalCaptionGravityPoints");
                docableMenuGroupIGravityPoints.MenuItems.Add(insertGravityPoints);
                docableMenuGroupIGravityPoints.MenuItems.Add(insertOneGravityPoints);
                docableMenu.MenuGroups.Add(docableMenuGroupIGravityPoints);
            }

            // Unlike the ribbon, about here does not depend on the license type, and it has no
            // effect anyway because its group is never added.
            DockableMenuItem help = new DockableMenuItem(typeof(cEHelp).FullName,
                Localization.GetString("commandEHelp"), assemblyPath, typeof(cEHelp).FullName, Resources.icon_16x16_Help);
            DockableMenuItem about = new DockableMenuItem(typeof(cAbout).FullName,
             Localization.GetString("commandAbout"), assemblyPath, typeof(cAbout).FullName, Resources.icon_16x16_about1);
            // This group is built with a fixed English caption but is not added to docableMenu, so
            // help and about do not appear in the returned menu.
            DocableMenuGroup docableMenuGroupHelp = new DocableMenuGroup();
            docableMenuGroupHelp.Definition.Text = "Help";
            docableMenuGroupHelp.MenuItems.Add(help);
            docableMenuGroupHelp.MenuItems.Add(about);

            // The returned menu holds three or four groups depending on the gravity point flag.
            return docableMenu;
        }
    }
}
