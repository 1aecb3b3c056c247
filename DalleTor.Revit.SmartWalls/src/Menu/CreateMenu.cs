/*
 * Builds the add-in's Revit ribbon entry: one panel holding a single drop-down button whose items
 * launch commands. Create picks the tab name and passes it to CreateRibbon. CreateRibbon sets the
 * UI language, may run an update check, sets the main button bitmap and reads the license type. It
 * then fills the drop-down through GetDropDownMenuItems and registers everything with MenuCreator.
 * The panel is kept in a static field so HideToolbar can hide it later, and the static
 * InitializedFromRevitStartUp flag decides whether the update check runs. CreateToolbar and
 * HideToolbar are the IRevitToolbar entry points, and both swallow any exception.
 */
using Ac.AppApi.Models.RevitRibon;
using Ac.Mui;
using Ac.Products;
using Ac.Revit.Menu;
using DalleTor.Revit.NetworkLicense.Classes;
using DalleTor.Revit.SmartWalls.Commands;
using DalleTor.Revit.SmartWalls.Properties;
using DalleTor.Utilities.AppDomainUtils;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DalleTor.Revit.Extentions;
using DalleTor.Revit.Extentions.AppVerCheckUtils;
using Autodesk.Revit.DB;
using DalleTor.Utilities;

namespace DalleTor.Revit.SmartWalls.Menu
{
    /// <summary>
    /// IRevitToolbar is implemented through instance methods, but all ribbon state lives in static
    /// members, so every instance shares the same panel.
    /// </summary>
    class CreateMenu:IRevitToolbar
    {
        /// <summary>
        /// Set on each CreateRibbon call and read by HideToolbar; it stays null until a ribbon is
        /// built, which is why HideToolbar checks for null.
        /// </summary>
        private static Panel _panel;
        /// <summary>
        /// Nothing here resets this flag, so once StartUp sets it, later CreateToolbar calls also
        /// run the update check.
        /// </summary>
        public static bool InitializedFromRevitStartUp=false;


        public static void Create(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // The component's RibbonTabName wins unless it is null, empty or whitespace; for
            // example, a component value of "  " falls back to the package value.
            string ribbonTabName = !string.IsNullOrWhiteSpace(CurrentComponent.Component.Parameters.GetValue("RibbonTabName")) ? CurrentComponent.Component.Parameters.GetValue("RibbonTabName") : CurrentPackage.Package.Parameters.GetValue("RibbonTabName");
            // The current component's id and display name serve as both the panel id and the panel
            // name.
            CreateRibbon(application, ribbonTabName, CurrentComponent.Component.Definition.Id,
                CurrentComponent.Component.DisplayName);
        }

        public static void CreateRibbon(Autodesk.Revit.UI.UIControlledApplication application, string ribbonTabName, string panelId, string panelName)
        {
            // The language is set here as well, so the localized labels follow the desired
            // language even when the call comes through CreateToolbar.
            Localization.Language
                    = ConfigAppDomain.GetDesiredLanguage();

            // Every command below points at this assembly file, so each command class is looked up
            // in the same DLL.
            string assemblyPath = Assembly.GetExecutingAssembly().Location;

            // A new Panel is built on every call and replaces any earlier reference in the static
            // field.
            _panel = new Panel(panelId, panelName);

            DropDownButton dropDownButtonCreator = new DropDownButton(panelId, panelName);
            // Stays false unless the startup-only version check reports an update. When true, it
            // goes to the bitmap setter and adds the update menu entry.
            bool update = false;

            if (InitializedFromRevitStartUp)
            {
                string updateUrl = "";
                string appShortName = "";
                try
                {
                    // If reading AppShortName throws, the version check receives the empty string
                    // instead.
                    appShortName = CurrentComponent.Component.Parameters.GetValue("AppShortName");
                }
                catch { }
                // updateUrl is filled through ref and then stored in the update command's static
                // UpdateUrl.
                update = VersionCheck.IsUpdateRequiredForCurrentBuild(appShortName, ref updateUrl,
                    CurrentPackage.Package.Definition.Id, CurrentPackage.Package.VersionMinor,
                    CurrentPackage.Package.Definition.VersionMajor, CurrentPackage.Package.VersionBuild);
                commandUpdate.UpdateUrl = updateUrl;
            }
            CurrentComponent.SetBitmapForMainButton(dropDownButtonCreator, update);

            // Stays Undefined when the LicenseType value is missing or parsing throws. Undefined
            // is not AdminLicense, so About is then shown.
            var licenseType = LicenseTypeManager.LicenseType.Undefined;

            try
            {
                licenseType =
                    LicenseTypeManager.GetLicenseType(CurrentPackage.Package.Parameters.GetValue("LicenseType"));
            }
            catch
            {
            }




            // Items are attached to the button model before MenuCreator.Create builds the panel on
            // the tab. CreatedButton and CreatedPanel are read only after that call.
            _panel.Items.Add(dropDownButtonCreator);

            // Passes the static gravity-point flag, which defaults to true.
            dropDownButtonCreator.Items.AddRange(GetDropDownMenuItems(assemblyPath, _includeInsertGravityPointFunctionality, licenseType, update));
            MenuCreator.Create(application, _panel, ribbonTabName);

            // Contextual help needs the created button, so it runs after MenuCreator.Create. Any
            // failure is ignored and the panel is still made visible.
            try
            {
                ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.Url, cEHelp.GetHelpURL());
                dropDownButtonCreator.CreatedButton.SetContextualHelp(contextHelp);
                // One URL help object is shared by the drop-down and each push button inside it.
                foreach (PushButton item in dropDownButtonCreator.CreatedButton.GetItems())
                {
                    item.SetContextualHelp(contextHelp);
                }
            }
            catch { }
            // HideToolbar sets this same property to false.
            _panel.CreatedPanel.Visible = true;
        }

        /// <summary>
        /// Public and static, so setting it false before Create leaves out both gravity-point
        /// commands and their separator.
        /// </summary>
        public static bool _includeInsertGravityPointFunctionality = true;

        /// <summary>
        /// Builds the ordered item list. Fixed command groups come first, split by separators, then
        /// optional gravity-point commands, then help. About follows unless the license is
        /// AdminLicense, and the update entry comes last when one is required.
        /// </summary>
        private static List<Item> GetDropDownMenuItems(string assemblyPath, bool includeInsertGravityPointFunctionality, LicenseTypeManager.LicenseType licenseType, bool update)
        {
            List<Item> dropDownMenuItemsList = new List<Item>();

            // Each Command uses the class's full name as its id and as the class to run, with a
            // localized label and the assembly path; the tooltip is set afterwards.
            Command cModifyElements = new Command(typeof(cModifyElements).FullName,
                Localization.GetString("commandModifyElements"), assemblyPath, typeof(cModifyElements).FullName);
            cModifyElements.ToolTip = Localization.GetString("commandModifyElementsTooltip");
            dropDownMenuItemsList.Add(cModifyElements);

            // The order of the Add calls is the order shown in the menu.
            dropDownMenuItemsList.Add(new Separator());

            Command cDecomposeWallsConfiguration = new Command(typeof(cDecomposeWallsConfiguration).FullName,
                Localization.GetString("commandDecomposeWallsConfiguration"), assemblyPath, typeof(cDecomposeWallsConfiguration).FullName);
            cDecomposeWallsConfiguration.ToolTip = Localization.GetString("commandDecomposeWallsConfigurationTooltip");
            dropDownMenuItemsList.Add(cDecomposeWallsConfiguration);


            Command cDecomposeWallsLinkConfig = new Command(typeof(cDecomposeWallsLinkConfig).FullName,
                Localization.GetString("cDecomposeWallsLinkConfig"), assemblyPath, typeof(cDecomposeWallsLinkConfig).FullName);
            cDecomposeWallsLinkConfig.ToolTip = Localization.GetString("cDecomposeWallsLinkConfigTooltip");
            dropDownMenuItemsList.Add(cDecomposeWallsLinkConfig);

            Command cDecomposeWalls = new Command(typeof(cDecomposeWalls).FullName,
                Localization.GetString("commandDecomoseWalls"), assemblyPath, typeof(cDecomposeWalls).FullName);
            cDecomposeWalls.ToolTip = Localization.GetString("commandDecomoseWallsTooltip");
            dropDownMenuItemsList.Add(cDecomposeWalls);

            dropDownMenuItemsList.Add(new Separator());

            Command cGapByType = new Command(typeof(cGapByType).FullName,
                Localization.GetString("commandGapByTypeConfiguration"), assemblyPath, typeof(cGapByType).FullName);
            cGapByType.ToolTip = Localization.GetString("commandGapByTypeConfigurationTooltip");
            dropDownMenuItemsList.Add(cGapByType);

            Command cConfiguration = new Command(typeof(cConfiguration).FullName,
                Localization.GetString("commandConfiguration"), assemblyPath, typeof(cConfiguration).FullName);
            cConfiguration.ToolTip = Localization.GetString("commandConfigurationTooltip");
            dropDownMenuItemsList.Add(cConfiguration);

            Command cCustomDisAllow = new Command(typeof(cCustomDisAllow).FullName,
                Localization.GetString("commandCustomDisAllow"), assemblyPath, typeof(cCustomDisAllow).FullName);
            cCustomDisAllow.ToolTip = Localization.GetString("commandCustomDisAllowTooltip");
            dropDownMenuItemsList.Add(cCustomDisAllow);

            Command cCustomAllow = new Command(typeof(cCustomAllow).FullName,
                Localization.GetString("commandCustomAllow"), assemblyPath, typeof(cCustomAllow).FullName);
            cCustomAllow.ToolTip = Localization.GetString("commandCustomAllowTooltip");
            dropDownMenuItemsList.Add(cCustomAllow);

            dropDownMenuItemsList.Add(new Separator());

            Command changeGap = new Command(typeof(cChangeGap).FullName,
                Localization.GetString("commandChangeGapToDefault"), assemblyPath, typeof(cChangeGap).FullName);
            changeGap.ToolTip = Localization.GetString("commandChangeGapToDefaultTooltip");
            dropDownMenuItemsList.Add(changeGap);

            dropDownMenuItemsList.Add(new Separator());

            Command commandOnClick = new Command(typeof(cOnClick).FullName,
                Localization.GetString("commandOnClickShorten"), assemblyPath, typeof(cOnClick).FullName);
            commandOnClick.ToolTip = Localization.GetString("commandOnClickShortenTooltip");
            dropDownMenuItemsList.Add(commandOnClick);

            Command commandOnClickLengthen = new Command(typeof(cOnClickLengthen).FullName,
                Localization.GetString("commandOnClickLengthen"), assemblyPath, typeof(cOnClickLengthen).FullName);
            commandOnClickLengthen.ToolTip = Localization.GetString("commandOnClickLengthenTooltip");
            dropDownMenuItemsList.Add(commandOnClickLengthen);

            Command commandOnClickReverse = new Command(typeof(cOnClickReverse).FullName,
                Localization.GetString("commandOnClickReverse"), assemblyPath, typeof(cOnClickReverse).FullName);
            commandOnClickReverse.ToolTip = Localization.GetString("commandOnClickReverseTooltip");
            dropDownMenuItemsList.Add(commandOnClickReverse);

            Command cJoinWalls = new Command(typeof(cJoinWalls).FullName,
                Localization.GetString("cJoinWalls"), assemblyPath, typeof(cJoinWalls).FullName);
            cJoinWalls.ToolTip = Localization.GetString("cJoinWallsTooltip");
            dropDownMenuItemsList.Add(cJoinWalls);


            dropDownMenuItemsList.Add(new Separator());


            Command cShowModelessMenu = new Command(typeof(cShowModelessMenu).FullName,
                Localization.GetString("cShowModelessMenu"), assemblyPath, typeof(cShowModelessMenu).FullName);
            cShowModelessMenu.ToolTip = Localization.GetString("cShowModelessMenuTooltip");
            dropDownMenuItemsList.Add(cShowModelessMenu);

            Command cInterlockSplitMenu = new Command(typeof(cInterlockSplitMenu).FullName,
                Localization.GetString("cInterlockSplitMenu"), assemblyPath, typeof(cInterlockSplitMenu).FullName);
            cInterlockSplitMenu.ToolTip = Localization.GetString("cInterlockSplitMenuTooltip");
            dropDownMenuItemsList.Add(cInterlockSplitMenu);

            dropDownMenuItemsList.Add(new Separator());


            // With the default true, two gravity-point commands and a trailing separator are
            // added; false skips all three.
            if (includeInsertGravityPointFunctionality)
            {

                    Command insertGravityPoints = new Command(typeof(cInsertGravityPoints).FullName,
        Localization.GetString("menuItemInsertGravityPoints"), assemblyPath, typeof(cInsertGravityPoints).FullName, null);
                insertGravityPoints.ToolTip = Localization.GetString("menuItemInsertGravityPointsTooltip");

      
       dropDownMenuItemsList.Add(insertGravityPoints);


                    Command insertOneGravityPoint = new Command(typeof(cInsertOneGravityPoint).FullName,
        Localization.GetString("menuItemInsertOneGravityPoint"), assemblyPath, typeof(cInsertOneGravityPoint).FullName, null);
                insertOneGravityPoint.ToolTip = Localization.GetString("menuItemInsertOneGravityPointTooltip");

      
       dropDownMenuItemsList.Add(insertOneGravityPoint);

                dropDownMenuItemsList.Add(new Separator());
            }

            // Help is always added and carries its own 16x16 icon.
            dropDownMenuItemsList.Add(new Command(typeof(cEHelp).FullName,
                Localization.GetString("commandEHelp"), assemblyPath, typeof(cEHelp).FullName, Resources.icon_16x16_Help));



            // Only AdminLicense hides About; Undefined and every other type keep it.
            if (licenseType != LicenseTypeManager.LicenseType.AdminLicense)
            {
                dropDownMenuItemsList.Add(new Command(typeof(cAbout).FullName,
                 Localization.GetString("commandAbout"), assemblyPath, typeof(cAbout).FullName, Resources.icon_16x16_about1));
            }

            if (update)
            {
                // The label comes from VersionCheck, built from the package's component count and
                // display name.
                dropDownMenuItemsList.Add(new Command(typeof(commandUpdate).FullName,
                    VersionCheck.GetUpdateFunctionName(CurrentPackage.Package.Components.Count, CurrentPackage.Package.DisplayName), assemblyPath, typeof(commandUpdate).FullName, Resources.RecommendedUpdate));
            }


            return dropDownMenuItemsList;
        }

        /// <summary>
        /// Returns the component id, the package tab name and the component tab name, in that
        /// order. If anything throws, the list holds only the entries added before the failure,
        /// possibly none.
        /// </summary>
        public List<string> CreateToolbar(UIControlledApplication application)
        {
            List<string> data = new List<string>();
            try
            {
                CreateMenu.Create(application);
                data.Add(CurrentComponent.Component.Definition.Id);
                data.Add(CurrentPackage.Package.Parameters.GetValue("RibbonTabName"));
                data.Add(CurrentComponent.Component.Parameters.GetValue("RibbonTabName"));
            }
            catch { }
            return data;
        }

        /// <summary>
        /// Hides the panel without removing it. It does nothing before a panel exists, and any
        /// exception is swallowed.
        /// </summary>
        public void HideToolbar(UIControlledApplication application)
        {
            try
            {
                if (_panel != null)
                {
                    _panel.CreatedPanel.Visible = false;
                }
            }
            catch { }
        }
    }
}
