namespace Ac.Revit.FramingIntegration
{
    /// <summary>
    /// What a framing tool is: its key, names, folders and the Revit version it is built for.
    /// </summary>
    public interface IFramingToolDefinition
    {
        string Guid { get; }

        string DisplayName { get; }

        /// <summary>
        /// Folder of the product under the user's application data folder.
        /// </summary>
        string ParentFolderName { get; }

        string ToolFolderName { get; }

        string HelpUrl { get; }

        /// <summary>
        /// Folder of the tool's installed family library.
        /// </summary>
        string LibraryLocation { get; }

        /// <summary>
        /// The Revit version's last two digits, 21 for 2021.
        /// </summary>
        int VersionMajor { get; }
    }

    public class FramingToolDefinition : IFramingToolDefinition
    {
        public FramingToolDefinition()
        {
        }

        public FramingToolDefinition(IFramingToolDefinition definition)
        {
            Guid = definition.Guid;
            DisplayName = definition.DisplayName;
            ParentFolderName = definition.ParentFolderName;
            ToolFolderName = definition.ToolFolderName;
            HelpUrl = definition.HelpUrl;
            LibraryLocation = definition.LibraryLocation;
            VersionMajor = definition.VersionMajor;
        }

        public string Guid { get; set; }
        public string DisplayName { get; set; }
        public string ParentFolderName { get; set; }
        public string ToolFolderName { get; set; }
        public string HelpUrl { get; set; }
        public string LibraryLocation { get; set; }
        public int VersionMajor { get; set; }
    }
}
