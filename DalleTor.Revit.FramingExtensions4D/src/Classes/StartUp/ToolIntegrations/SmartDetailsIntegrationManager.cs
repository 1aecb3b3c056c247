/*
 * Registers a Smart Connections configuration folder in a PathConfiguration.xml settings file
 * under application data. The public method loads the settings and returns false if that fails,
 * then runs the optional callback. On first use it seeds the folder from the tool's Metric
 * library, activates or adds the folder in the settings, and saves the settings in a finally
 * block. Once the settings are loaded, true is returned even when the later steps throw, because
 * their exceptions are swallowed.
 */
using System;
using System.IO;

using Autodesk.Revit.DB;

using Ac.Revit.FramingIntegration;

using DalleTor.Utilities.AppDomainUtils;
using DalleTor.Utilities;
using DalleTor.CommonControls.DTO;
using DalleTor.CommonControls.Services;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.StartUp.ToolIntegrations
{
	public class SmartDetailsIntegrationManager
	{
		public bool IntegrateToSmartDetails(
			IFramingTool tool,
			Document doc,
			Action<IFramingToolDefinition, Document> setStaticFieldsAndDirectories)
		{
			var pathConfig = GetSettings();
			if (pathConfig != null)
			{
				return IntegrateToSmartDetails(
					pathConfig,
					tool,
					doc,
					setStaticFieldsAndDirectories);
			}
			return false;
		}

		private bool IntegrateToSmartDetails(
			ConfigPaths pathConfig,
			IFramingTool tool, 
			Document doc,
			Action<IFramingToolDefinition, Document> setStaticFieldsAndDirectories)
		{
			try
			{
				// folderAvailable becomes false only when neither the target folder nor the seed folder
				// exists. In that case nothing is registered.
				var folderAvailable = true;

				if (setStaticFieldsAndDirectories != null)
				{
					// The callback runs before the main tool folder is looked up.
					setStaticFieldsAndDirectories(tool.Definition, doc);
				}

				//[Hack] First Time Use
				var commonInfoDir = ConfigurationRepositoryPathUtils.GetFramingToolsMainToolFolder();
				var newIsntancePath = Path.Combine(
					commonInfoDir,
					"Smart Connections Configurations");


				if (!Directory.Exists(newIsntancePath))
				{
					// The seed is always taken from the "Metric" subfolder of the library
					// location, whatever the document's units.
					var instanceCopyFrom = Path.Combine(
						tool.Definition.LibraryLocation,
						"Metric",
						"Smart Connections Configurations");

					if (InputOutputUtilities.DirectoryExists(instanceCopyFrom))
					{
						InputOutputUtilities.CopyDirectoryAndSubDirectories(
							instanceCopyFrom,
							newIsntancePath,
							true);
					}
					else { folderAvailable = false; }
				}


				//Set Configuration
				if (folderAvailable)
				{
					// This step is skipped only when neither the target folder nor the seed
					// exists.
					pathConfig.ActivateOrAddNew(newIsntancePath);
				}
			}
			catch
			{ }
			finally
			{
				// The settings are saved even when an earlier step threw, so an activation that
				// already happened is still written.
				SaveSettings(pathConfig);
			}

			return true;

		}

		#region private
		/// <summary>
		/// The result is "PathConfiguration.xml" inside the application data folder for "Tools 4
		/// Revit" and "SmartConnections".
		/// </summary>
		private static string GetSmartDetailsSettingsFullPath()
		{
			return Path.Combine(
				ApplicationData.GetApplicationDataAndToolFolder(
					"Tools 4 Revit",
					"SmartConnections"),
				"PathConfiguration.xml");
		}

		/// <summary>
		/// Any error while loading gives null, which makes the public method return false.
		/// </summary>
		private static ConfigPaths GetSettings()
		{
			try
			{
				return ConfigurePathsController
					.Create()
					.SetDirectoryPath(GetSmartDetailsSettingsFullPath())
					.GetSettings();
			}
			catch
			{ }

			return null;
		}

		private static void SaveSettings(ConfigPaths pathConfig)
		{
			try
			{
				ConfigurePathsController
					.Create()
					.SetDirectoryPath(GetSmartDetailsSettingsFullPath())
					.SaveSettings(pathConfig);
			}
			catch
			{ }
		}

		#endregion
	}


}
