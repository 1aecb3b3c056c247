using DalleTor.CommonControls.DTO;
using DalleTor.CommonControls.Services;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>
    /// The configuration folders of the framing tool.
    /// </summary>
    public static class ConfigurationPathConfigSmartAssembliesFr4d
    {
        /// <summary>
        /// The folders saved in settingsFolder. When none are saved: null, or with createIfMissing
        /// new settings whose active folder is defaultConfigurationsFolder, saved there when
        /// saveCreated is set.
        /// </summary>
        public static ConfigPaths GetSettings(bool createIfMissing, string defaultConfigurationsFolder,
            string settingsFolder, bool saveCreated)
        {
            var controller = ConfigurePathsController.Create().SetDirectoryPath(settingsFolder);
            if (controller.SettingsExist())
            {
                return controller.GetSettings();
            }

            if (!createIfMissing)
            {
                return null;
            }

            var settings = new ConfigPaths();
            settings.ActivateOrAddNew(defaultConfigurationsFolder);
            if (saveCreated)
            {
                controller.SaveSettings(settings);
            }

            return settings;
        }
    }
}
