using System;
using System.IO;
using System.Xml.Serialization;

namespace Ac.Revit.FramingIntegration
{
    /// <summary>
    /// Keeps which integration of a main tool is active, as an XML file in the main tool's
    /// folder under the user's application data folder.
    /// </summary>
    public class ActiveIntegrationProvider
    {
        private readonly string _path;

        public ActiveIntegrationProvider(FramingToolDefinition mainTool)
        {
            _path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                mainTool.ParentFolderName ?? "",
                mainTool.ToolFolderName ?? "",
                "ActiveIntegration " + mainTool.Guid + ".xml");
        }

        /// <summary>
        /// The definition saved last; null when none was saved.
        /// </summary>
        public FramingToolDefinition GetActive()
        {
            if (!File.Exists(_path))
            {
                return null;
            }

            using (var reader = new StreamReader(_path))
            {
                return (FramingToolDefinition)new XmlSerializer(typeof(FramingToolDefinition)).Deserialize(reader);
            }
        }

        public void SetActive(IFramingTool integration)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            using (var writer = new StreamWriter(_path))
            {
                new XmlSerializer(typeof(FramingToolDefinition)).Serialize(writer, new FramingToolDefinition(integration.Definition));
            }
        }
    }
}
