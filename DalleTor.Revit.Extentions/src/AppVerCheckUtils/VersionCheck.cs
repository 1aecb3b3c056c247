using System;
using System.Linq;
using System.Net;
using Ac.Mui;

namespace DalleTor.Revit.Extentions.AppVerCheckUtils
{
    /// <summary>
    /// Asks the update service whether a newer build of the package is out. The service's address
    /// is the setting DalleTorUpdateCheckUrl (an environment variable); with none set there is no
    /// update.
    /// </summary>
    public static class VersionCheck
    {
        public const string UpdateCheckUrlSetting = "DalleTorUpdateCheckUrl";

        /// <summary>
        /// The service answers "major.minor.build address" for the newest build; a newer one than
        /// the running build gives true and its address. Any failure counts as no update.
        /// </summary>
        public static bool IsUpdateRequiredForCurrentBuild(string appShortName, ref string updateUrl, string packageId, int versionMinor, int versionMajor, int versionBuild)
        {
            string address = Environment.GetEnvironmentVariable(UpdateCheckUrlSetting);
            if (string.IsNullOrWhiteSpace(address))
                return false;

            try
            {
                var current = new Version(versionMajor, versionMinor, versionBuild);
                using (var client = new WebClient())
                {
                    string answer = client.DownloadString(address + "?app=" + Uri.EscapeDataString(appShortName ?? "")
                        + "&package=" + Uri.EscapeDataString(packageId ?? "") + "&version=" + current);
                    string[] parts = answer.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2 && Version.Parse(parts[0]) > current)
                    {
                        updateUrl = parts[1].Trim();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// The caption of the update entry: the package's name when it holds several components.
        /// </summary>
        public static string GetUpdateFunctionName(int componentCount, string packageDisplayName)
        {
            return componentCount > 1
                ? string.Format(Localization.GetString("commandUpdatePackage"), packageDisplayName)
                : Localization.GetString("commandUpdate");
        }
    }
}
