/*
 * Opens the part or sheathing configuration dialog for either SheathingConfigurationVM or
 * PartConfigurationVM, chosen by the generic type. Both public entry points go through
 * InitializeConfigurationWindow. It picks the window id, title key and settings file for T, builds
 * the shower, attaches a config manager and binds the current config, size, title, help link,
 * document holder and saved window settings. ShowForm opens the full repository view, while
 * ShowFormForModification uses a caller-supplied repository. The modification path also installs
 * visibility settings built from the part metadata and adds a hide-unused-tabs checkbox before
 * showing the dialog.
 */
using DalleTor.CommonControls.UI.TreeConfiguration;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Repository.Configuration;
using DalleTor.Repository.Repositories.Implementations;
using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify;
using Autodesk.Revit.UI;
using Ac.Mui;
using DalleTor.Common.UI;
using DalleTor.ElementExtentions;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Controllers;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration;
using DalleTor.Utilities.AppDomainUtils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Localization = Ac.Mui.Localization;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class TMainWindow2PartOrSheathingConfigurationShower
    {
        /// <summary>
        /// This id goes to TMainWindow2Shower, which uses it for its WasAlreadyOpened check.
        /// </summary>
        private const string SheathingConfigWindowGuid = "885E2319-03C4-4244-A7D1-415637538664";

        private const string SheathingConfigWindowTitleMessageKey = "cPartConfigurationForm";

        private const string SheathingConfigWindowSettingsFilename = "SheathingConfigutationWindowSettings.xml";

        private const string PartConfigWindowGuid = "E15FBE58-E4A4-471E-B4D3-7E87CDA0374A";

        private const string PartConfigWindowTitleMessageKey = "globalCaptionPartSettingsForm";

        private const string PartConfigWindowSettingsFilename = "PartConfigutationWindowSettings.xml";

        private const string HideUnusedTabsLabelKey = "labelHideUnusedTabs";

        /// <summary>
        /// Returns null when no window was built, otherwise the dialog result. The null repository
        /// is replaced inside InitializeConfigurationWindow because isModification is false.
        /// </summary>
        public static bool? ShowForm<T>(UIApplication uiApp)
            where T: class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>> shower =
                InitializeConfigurationWindow<T>(uiApp, null, false);

            return shower?.Form.ShowDialog();
        }

        public static bool? ShowFormForModification<T>(UIApplication uiApp, GenericRepository<T> repository, ModifyPartSplit.PartMetadata partMetadata)
            where T: class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>> shower =
                InitializeConfigurationWindow<T>(uiApp, repository, true);
			
			// Null comes back when the shower reported WasAlreadyOpened, so no second dialog is
			// shown.
			if (shower == null) return null;
			
			string visibilityFieldName = null;
			
			// The visibility settings must be set on the effective VM before ShowDialog so the
			// tabs are filtered from the metadata when the window first appears.
			if (typeof(T) == typeof(SheathingConfigurationVM))
			{
				visibilityFieldName = nameof(SheathingConfigurationVM.HideUnusedTabs);
                SheathingConfigurationVM vm = (shower.ConfigManager.GetCurentConfigVM().EffectiveConfigurationVm as
                        SheathingConfigurationVM);
                vm.Visibility = new SheathingConfigurationVM.VisibilitySettings(partMetadata);
            }
			else if (typeof(T) == typeof(PartConfigurationVM))
			{
				visibilityFieldName = nameof(PartConfigurationVM.HideUnusedTabs);
				PartConfigurationVM  vm = (shower.ConfigManager.GetCurentConfigVM().EffectiveConfigurationVm as
							PartConfigurationVM);
                vm.Visibility = new PartConfigurationVM.VisibilitySettings(partMetadata);
            }

            PartOrSheathingConfigurationTreeWindowVM<T> vmConfig = shower.ConfigManager.GetCurentConfigVM();

            // The checkbox is created in code rather than in the form's markup. Both toggle
            // handlers call Form.Refresh so the tab visibility is recomputed at once.
            CheckBox checkBox = new CheckBox {Content = Localization.GetString(HideUnusedTabsLabelKey)};
            checkBox.Checked += (sender, args) => { shower.Form.Refresh(); };
            checkBox.Unchecked += (sender, args) => { shower.Form.Refresh(); };
            // nameof gives the HideUnusedTabs property name, and that path is read from
            // EffectiveConfigurationVm. The box therefore shows and updates the same flag the
            // visibility logic uses.
            Binding myBinding = new Binding(visibilityFieldName) { Source = vmConfig.EffectiveConfigurationVm };
			checkBox.SetBinding(ToggleButton.IsCheckedProperty, myBinding);
			
			shower.Form.gridForCustomControlsAfterMenu.Children.Add(checkBox);
            return shower.Form.ShowDialog();
        }


        private static TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>> InitializeConfigurationWindow<T>(UIApplication uiApp, GenericRepository<T> repository, bool isModification)
            where T: class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {

            string guid = null;
            string titleMessageKey = null;
            string settingsFile = null;
            if (typeof(T) == typeof(SheathingConfigurationVM))
            {
                guid = SheathingConfigWindowGuid;
                titleMessageKey = SheathingConfigWindowTitleMessageKey;
                settingsFile = SheathingConfigWindowSettingsFilename;
            }
            else if (typeof(T) == typeof(PartConfigurationVM))
            {
                guid = PartConfigWindowGuid;
                titleMessageKey = PartConfigWindowTitleMessageKey;
                settingsFile = PartConfigWindowSettingsFilename;
            }
            
            // The second argument is true only for the non-modification path.
            TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>> configWindowShower =
                new TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>>(guid,
                    !isModification);
            
            // Stops before any config manager or binding is created for the second request.
            if (configWindowShower.WasAlreadyOpened)
            {
                return null;
            }

            // Modification uses the single-item manager over the caller's repository. The normal
            // path loads the shared repository for T itself.
            if (isModification)
            {
                configWindowShower.ConfigManager =
                    new SinglePartOrSheathingConfigurationVmConfigManager<T>(configWindowShower.Form,
                        uiApp.ActiveUIDocument.Document, repository, "");
            }
            else
            {
                repository = PartOrSheathingConfigurationVmRepository<T>.GetRepository();
                configWindowShower.ConfigManager =
                    new PartOrSheathingConfigurationVmConfigManager<T>(configWindowShower.Form,
                        uiApp.ActiveUIDocument.Document, repository, "");
            }

            // Template dictionaries are set before BindCurrentConfig, and the current config VM
            // comes from the manager assigned just above, so that assignment must happen first.
            TreeConfigWindowHelper.SetTemplateDictionaries(configWindowShower.Form);

            PartOrSheathingConfigurationTreeWindowVM<T> curConfigVM = configWindowShower.ConfigManager.GetCurentConfigVM();
            configWindowShower.Form.BindCurrentConfig(curConfigVM);

            configWindowShower.Form.Width = 1310;
            configWindowShower.Form.Height = 700;

            configWindowShower.Form.HelpUrl = ConfigAppDomain.GetHelpUrl("");
            // The title is the component display name, a period and a space, then the localized
            // caption for T.
            configWindowShower.Form.Title = $"{ConfigAppDomain.GetComponentDisplayName()}. {Localization.GetString(titleMessageKey)}";

            configWindowShower.Form.DocHolder = new DocumentContainer(uiApp);

            // Each configuration type has its own file, so the part and sheathing windows keep
            // separate saved window settings.
            ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(configWindowShower.Form, settingsFile, true);
            return configWindowShower;
        }
    }
}
