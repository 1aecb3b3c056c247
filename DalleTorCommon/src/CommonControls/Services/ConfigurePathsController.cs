using System.IO;
using System.Xml.Serialization;
using DalleTor.CommonControls.DTO;

namespace DalleTor.CommonControls.Services
{
    /// <summary>
    /// Reads and writes a tool's configuration folders, kept in PathConfiguration.xml.
    /// </summary>
    public class ConfigurePathsController
    {
        private const string SettingsFileName = "PathConfiguration.xml";

        private string _settingsFile;

        public static ConfigurePathsController Create()
        {
            return new ConfigurePathsController();
        }

        /// <summary>
        /// A folder, which then holds PathConfiguration.xml, or the full path of the XML file.
        /// </summary>
        public ConfigurePathsController SetDirectoryPath(string path)
        {
            _settingsFile = Path.GetExtension(path) == ".xml" ? path : Path.Combine(path, SettingsFileName);
            return this;
        }

        public bool SettingsExist()
        {
            return File.Exists(_settingsFile);
        }

        /// <summary>
        /// The saved folders; none when nothing was saved yet.
        /// </summary>
        public ConfigPaths GetSettings()
        {
            if (!SettingsExist())
            {
                return new ConfigPaths();
            }

            using (var reader = new StreamReader(_settingsFile))
            {
                return (ConfigPaths)new XmlSerializer(typeof(ConfigPaths)).Deserialize(reader);
            }
        }

        public void SaveSettings(ConfigPaths settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_settingsFile));
            using (var writer = new StreamWriter(_settingsFile))
            {
                new XmlSerializer(typeof(ConfigPaths)).Serialize(writer, settings);
            }
        }

        /// <summary>
        /// The active folder; the settings' own folder when none is active.
        /// </summary>
        public string GetActiveLocation()
        {
            return GetSettings().ActivePath ?? Path.GetDirectoryName(_settingsFile);
        }
    }
}
