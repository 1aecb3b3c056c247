/*
 * Resolves and saves the folder settings the framing tool uses for its configurations.
 * GetPathSettingsOld loads settings from the folder GetPath picks: the user-specific folder from
 * app-domain config when the 2020 library system is on, otherwise the common tool folder. If
 * nothing loads there, it falls back to a legacy folder under the roaming application data. The
 * legacy folder's name comes from the GLOBAL_STATE tool and element flags. Settings found there
 * are copied into the main folder. GetPathSettings reads the same config key but returns the
 * controller's active location.
 */
using DalleTor.CommonControls.DTO;
using DalleTor.CommonControls.Services;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using DalleTor.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using System;
using System.IO;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public static class FramingConfigurationPathConfigUtils
    {
        public static ConfigPaths GetPathSettingsOld()
        {
            var pathToCommonToolFolderNotChanging = ConfigurationRepositoryPathUtils.GetPathToCommonToolFolderNotChanging();
            var mainPath = GetPath();

            // The first flag is the negation of the 2020 library check. It is true exactly when
            // GetPath also returns the common folder, so then both path arguments are the same
            // folder.
            var pathSettings = ConfigurationPathConfigSmartAssembliesFr4d.GetSettings(!GLOBAL_STATE.IsNew2020LibrarySystem(), pathToCommonToolFolderNotChanging, mainPath, false);

            // A null result means nothing could be loaded from the main folder. Migration then
            // looks in the legacy folder named for the current tool and element kind.
            if (pathSettings == null)
            {
                pathSettings = TryToMigrateWoodWallSettingsFromOldFolder(GetOldFolderName());
            }

            return pathSettings;
        }

        public static string GetPathSettings()
        {
            var userSpecificFolder = ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles", "");

            // An unset key gives an empty string, so callers of this method must handle a null
            // return.
            if (string.IsNullOrEmpty(userSpecificFolder))
            {
                return null;
            }

            var activeLocation = ConfigurePathsController.Create().SetDirectoryPath(userSpecificFolder).GetActiveLocation();

            // The active location is created if missing, so a non-null return always names an
            // existing directory.
            if (!InputOutputUtilities.DirectoryExists(activeLocation))
            {
                InputOutputUtilities.CreateDirectory(activeLocation);
            }

            return activeLocation;
        }

        /// <summary>
        /// The order of tests matters where several flags can hold at once: IsRalvolixTool wins
        /// over everything, and concrete floors are tested before the wood and steel floor cases.
        /// </summary>
        private static string GetOldFolderName()
        {
            if (GLOBAL_STATE.IsRalvolixTool)
            {
                return "--Invalid--";
            }
            else if (GLOBAL_STATE.IsFloor() && GLOBAL_STATE.IsConcreteTool())
            {
                return "Floor+C2015 Configurations";
            }
            else if (GLOBAL_STATE.IsWoodWall())
            {
                return "Wall+2015 Configurations";
            }
            else if (GLOBAL_STATE.IsWall() && GLOBAL_STATE.IsSteelTool())
            {
                return "Wall+M2015 Configurations";
            }
            else if (GLOBAL_STATE.IsWoodFloor())
            {
                return "Floor+2015 Configurations";
            }
            else if (GLOBAL_STATE.IsFloor() && GLOBAL_STATE.IsSteelTool())
            {
                return "Floor+M2015 Configurations";
            }
            else if (GLOBAL_STATE.IsRoof() && GLOBAL_STATE.IsWoodTool())
            {
                return "Roof+2015 Configurations";
            }
            else if (GLOBAL_STATE.IsRoof() && GLOBAL_STATE.IsSteelTool())
            {
                return "Roof+M2015 Configurations";
            }

            // With no matching case the name is empty. Path.Combine ignores an empty segment, so
            // migration then looks in the tool's own application data folder.
            return "";
        }

        private static ConfigPaths TryToMigrateWoodWallSettingsFromOldFolder(string oldFolder)
        {
            // Resolves to roaming application data, then the tool-name folder, then the legacy
            // folder name.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationData.GetToolNameFolderName(),
                        oldFolder);

            ConfigPaths pathSettings = null;

            if (InputOutputUtilities.DirectoryExists(path))
            {
                pathSettings = ConfigurationPathConfigSmartAssembliesFr4d.
                GetSettings(
                false,
                "",
                path
                , false
                );
            }

            var mainPath = GetPath();

            if (pathSettings != null)
            {
                // Migrated settings are written to the main folder, so a later GetPathSettingsOld
                // call loads them from there without migrating again.
                ConfigurePathsController.Create().SetDirectoryPath(mainPath).SaveSettings(pathSettings);

                return pathSettings;
            }

            var pathToCommonToolFolderNotChanging = ConfigurationRepositoryPathUtils.GetPathToCommonToolFolderNotChanging();

            // This is the fallback when the legacy folder is missing or yields nothing. It reloads
            // with the first flag forced true, whichever library system is active. The result is
            // returned unsaved and may be null.
            return ConfigurationPathConfigSmartAssembliesFr4d.GetSettings(true, pathToCommonToolFolderNotChanging, mainPath, false);
        }

        private static string GetPath()
        {
            // Under the 2020 library system the main folder is user-specific and may be empty when
            // the key is unset.
            if (GLOBAL_STATE.IsNew2020LibrarySystem())
            {
                return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles", string.Empty);
            }

            return ConfigurationRepositoryPathUtils.GetPathToCommonToolFolderNotChanging();
        }

        /// <summary>
        /// The settings are saved where GetPathSettingsOld reads them. If SetPath throws, nothing is
        /// saved and the error is swallowed.
        /// </summary>
        public static void SetPath(ConfigPaths pathSettings, string path)
        {
            try
            {
                pathSettings.SetPath(path);

                ConfigurePathsController.Create().SetDirectoryPath(GetPath()).SaveSettings(pathSettings);
            }
            catch
            {
            }
        }
    }
}
