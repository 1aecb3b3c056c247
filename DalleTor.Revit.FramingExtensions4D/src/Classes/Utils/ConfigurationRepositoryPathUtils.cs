using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// The user's settings folders of the framing tool, as the tool's start-up sets them.
    /// </summary>
    public static class ConfigurationRepositoryPathUtils
    {
        /// <summary>
        /// The "&lt;main tool&gt; 20xx User Settings" folder; empty before the start-up.
        /// </summary>
        public static string GetFramingToolsMainToolFolder()
        {
            return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsC56.MainTool.SpecialFolderForUserSpecificFiles", "");
        }

        /// <summary>
        /// The component's "&lt;name&gt; User Settings" folder, which stays the same from version to
        /// version.
        /// </summary>
        public static string GetPathToCommonToolFolderNotChanging()
        {
            return ApplicationData.GetApplicationDataAndToolFolder(ConfigAppDomain.GetComponentDisplayName() + " User Settings");
        }
    }
}
