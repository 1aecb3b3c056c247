/*
 * Prepares process-wide static state and the ConfigAppDomain values a framing command needs, and
 * clears that state again when the command ends. The two public InitalizeAppDomain overloads pass
 * into a private one. It clears the cache, sets global flags, initializes ConfigAppDomain, creates
 * per-version user settings folders, stores library paths and picks metric or imperial prefixes
 * from the document's display unit system. InitAndStartTransaction opens a transaction group and a
 * transaction. The transaction uses failure options built by InitFailureHandlingOptions, and the
 * same object is kept in GlobalTransaction. CommandEndedActions resets the statics that a command
 * fills.
 */
using System.Collections.Generic;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Ac.Revit.FramingIntegration;
using Ac.Mui;

using DalleTor.Revit.FramingExtensions4D.Classes.Cache;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Classes.Library;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes;
using DalleTor.Revit.Extentions;
using DalleTor.Revit.Extentions.InsertElements;
using DalleTor.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using DalleTor.Revit.Extentions.Utilities;
using DalleTor.Wpf.Extensions;
using DalleTor.GeometryAnalyzer.Analyzers;
using ProgressControl = DalleTor.ProgressBar.Progress;
using PropRes = DalleTor.Revit.FramingExtensions4D.Properties.Resources;

namespace DalleTor.Revit.FramingExtensions4D.Classes.StartUp
{
	public static class FramingStartupUtils
	{
		public static string InitalizeAppDomain(
			Document doc,
			IFramingToolDefinition currentToolDefinition,
			FramingToolDefinition mainToolDefinition)
		{
			// Folder names, help link, library location and display name come from the current
			// tool, while the version and the main tool display name come from the main tool
			// definition.
			return InitalizeAppDomain(
				doc,
				currentToolDefinition.ParentFolderName,
				currentToolDefinition.ToolFolderName,
				currentToolDefinition.HelpUrl,
				currentToolDefinition.LibraryLocation,
				currentToolDefinition.DisplayName,
				mainToolDefinition.VersionMajor,
				mainToolDefinition.DisplayName);
		}

		public static string InitalizeAppDomain(
			Document doc,
			string toolFolderName,
			string helpUrl,
			string installedComponentLibraryLocation,
			string componentDisplayName,
			int versionMajor)
		{
			// The parent folder is a fixed resource value, and the component display name is also
			// used as the main tool display name, so the main tool settings folder is named after
			// this component.
			return InitalizeAppDomain(
				doc,
				PropRes.ApplicationData_ProductC56,
				toolFolderName,
				helpUrl,
				installedComponentLibraryLocation,
				componentDisplayName,
				versionMajor,
				componentDisplayName);
		}


		#region private


		/// <summary>
		/// doc must not be null here: the library location is read from doc.DisplayUnitSystem
		/// before InitalizeLibraryTypeByMetricImperial runs, even though that method accepts null.
		/// InitUserSpecificFolders reads the component display name back from ConfigAppDomain, so
		/// it runs after InitAppDomain and SetComponentName.
		/// </summary>
		private static string InitalizeAppDomain(
			Document doc,
			string parentFolderName,
			string toolFolderName,
			string helpUrl,
			string installedComponentLibraryLocation,
			string componentDisplayName,
			int versionMajor,
			string mainToolDisplayName)
		{
			// The cache is cleared first, so cached data from an earlier command or document does
			// not reach the new setup.
			Cache.GlobalCache.CacheManager.Clear();

			UniqueComparer.IsFramingTool = true;

			GLOBAL_SETTINGS.UseFramingDimensioningSystem = true;

			ConfigAppDomain.InitAppDomain(
				Localization.Language,
				parentFolderName,
				toolFolderName
				, helpUrl,
				componentDisplayName);

			ConfigAppDomain.SetComponentName(componentDisplayName);

			//Folders for Settings
			InitUserSpecificFolders("20" + versionMajor);

			//Folders for MainTool
			InitUserSpecificFoldersMainTool(
				"20" + versionMajor,
				mainToolDisplayName);

			// With versionMajor 21, the years string passed to both folder initializers above is
			// "2021".
			var mainToolFolder = ConfigurationRepositoryPathUtils.GetFramingToolsMainToolFolder();

			// The "Workshop Configurations" subfolder of the main tool folder is stored under this
			// key.
			ConfigAppDomain.SetValue(
				"ApplicationData_SubProductC56_HACK",
				Path.Combine(mainToolFolder,"Workshop Configurations"));

			//Library Location and Type
			var libraryLocation = LibraryUtilities.GetLibraryLocation(
				doc.DisplayUnitSystem,
				installedComponentLibraryLocation);

			// Sets the metric or imperial prefixes and the unit type before the library paths are
			// stored.
			InitalizeLibraryTypeByMetricImperial(doc);

			// Both paths are stored with a trailing backslash. LibraryPathFull is the location
			// resolved for the display unit system, and LibraryPath is the installed location
			// exactly as passed in.
			ConfigAppDomain.SetValue(
				"PelreLiaRevitBidExtentionsC56.LibraryPathFull",
				libraryLocation + "\\");
			ConfigAppDomain.SetValue(
				"PelreLiaRevitBidExtentionsC56.LibraryPath",
				installedComponentLibraryLocation + "\\");

			// The instance is discarded, so the object is created only for its constructor's
			// effect.
			new WpfStylesHack();//Must be called from this location

			return libraryLocation;
		}

		/// <summary>
		/// Example: display name "Framing" and years "2021" give "Framing 2021 User Settings" plus
		/// its "Window Settings" subfolder, both under the application data tool folder.
		/// </summary>
		private static void InitUserSpecificFolders(string toolsRevitVersionYears)
		{
			var componentDisplayName = ConfigAppDomain.GetComponentDisplayName();

			var forProduct = componentDisplayName + " " + toolsRevitVersionYears + " User Settings";
			var forWindow = Path.Combine(forProduct, "Window Settings");

			//Defaults
			var appDataWindow = ApplicationData.GetApplicationDataAndToolFolder(forWindow);
			// These calls without the true flag only resolve the paths, and the values stored at
			// the end of this method are these paths.
			var appDataProduct = ApplicationData.GetApplicationDataAndToolFolder(forProduct);

			//[Hack] if the folder for the current version does not exist,
			//create it and copy the version independent folder into it
			if (!InputOutputUtilities.DirectoryExists(appDataProduct))
			{
				// The unversioned "<name> User Settings" folder is the seed. It is copied only
				// when the versioned folder is missing and the seed exists, so an existing
				// versioned folder is never overwritten.
				var appDataProductParent = ApplicationData.GetApplicationDataAndToolFolder(
					componentDisplayName + " User Settings");

				if (InputOutputUtilities.DirectoryExists(appDataProductParent))
				{
					InputOutputUtilities.CreateDirectory(appDataProduct);

					InputOutputUtilities.CopyDirectoryAndSubDirectories(
						appDataProductParent,
						appDataProduct,
						true);
				}
			}

			//Create Directories
			ApplicationData.GetApplicationDataAndToolFolder(forWindow, true);
			// The directory creation runs after the seeding, so seeded content is copied into a
			// fresh folder rather than into one that was just created empty.
			ApplicationData.GetApplicationDataAndToolFolder(forProduct, true);

			ConfigAppDomain.SetValue(
				"PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles",
				appDataProduct);
			ConfigAppDomain.SetValue(
				"PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles.Window",
				appDataWindow);
		}

		/// <summary>
		/// Works like InitUserSpecificFolders for the main tool's name, with no window subfolder
		/// and no seeding from an unversioned folder.
		/// </summary>
		private static void InitUserSpecificFoldersMainTool(
			string toolsRevitVersionYears,
			string mainToolComponentDisplayName)
		{
			var forProduct = mainToolComponentDisplayName + " " + toolsRevitVersionYears + " User Settings";

			var appDataProduct = ApplicationData.GetApplicationDataAndToolFolder(forProduct);

			//Create Directories
			ApplicationData.GetApplicationDataAndToolFolder(forProduct, true);

			ConfigAppDomain.SetValue(
				"PelreLiaRevitBidExtentionsC56.MainTool.SpecialFolderForUserSpecificFiles",
				appDataProduct);
		}

		/// <summary>
		/// A null document returns at once and leaves the previous prefixes and unit type in place.
		/// Any display unit system other than IMPERIAL takes the Metric branch, and DUT receives
		/// the document's own value in both branches.
		/// </summary>
		public static void InitalizeLibraryTypeByMetricImperial(Document doc)
		{
			if (doc == null)
			{ return; }

			if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
			{
				GLOBAL_PARAMETERS.CONF_PREFIX = "Imperial";
				GLOBAL_PARAMETERS.CONF_PREFIX_SHORT = "I";
				GLOBAL_PARAMETERS.DUT = doc.DisplayUnitSystem;

				ConfigAppDomain.SetComponentLibraryUnitType("Imperial");
			}
			else
			{
				GLOBAL_PARAMETERS.CONF_PREFIX = "Metric";
				GLOBAL_PARAMETERS.CONF_PREFIX_SHORT = "M";
				GLOBAL_PARAMETERS.DUT = doc.DisplayUnitSystem;

				ConfigAppDomain.SetComponentLibraryUnitType("Metric");
			}
		}

		/// <summary>
		/// The caller receives the new group and transaction through the ref parameters and must
		/// end both. The custom family load path is removed before anything starts.
		/// </summary>
		public static FailureHandlingOptions InitAndStartTransaction(
			UIDocument uiDoc,
			ref TransactionGroup transGroup,
			ref Transaction tr,
			string transactionName,
			string action,
			string toolDisplayName)
		{
			//Remove Familty Loader Temp Folder
			var hackCustomLoad = new CustomLoadFamilyDefaultPath(uiDoc.Application.Application);
			hackCustomLoad.Remove();

			//Create Transactions
			transGroup = new TransactionGroup(uiDoc.Document);
			// The group is started before the transaction, so the transaction runs inside the
			// group named after the tool.
			transGroup.Start(toolDisplayName);

			tr = new Transaction(uiDoc.Document);

			// The options are applied before Start, and the same object is returned and stored in
			// GlobalTransaction for later reuse.
			FailureHandlingOptions failOpt = GetFailureHandlingOptions(tr);

			tr.SetFailureHandlingOptions(failOpt);

			tr.Start(transactionName);

			GlobalTransaction.FailOpt = failOpt;

			return failOpt;
		}

		public static FailureHandlingOptions GetFailureHandlingOptions(Transaction tr)
		{
			return InitFailureHandlingOptions(tr.GetFailureHandlingOptions());
		}

		/// <summary>
		/// Changes the passed options object and returns that same object. It installs
		/// FramingFailuresPreprocessor and sets failures to clear after a rollback.
		/// </summary>
		public static FailureHandlingOptions InitFailureHandlingOptions(
			FailureHandlingOptions failOpt)
		{
			failOpt.SetFailuresPreprocessor(new FramingFailuresPreprocessor());
			failOpt.SetClearAfterRollback(true);

			return failOpt;

		}

		/// <summary>
		/// Any exception from applying the options is swallowed, so the caller gets no signal that
		/// the options were not set.
		/// </summary>
		public static void SetFailureHandlingOptions(
			Transaction tr,
			FailureHandlingOptions failOpt)
		{
			try
			{
				tr.SetFailureHandlingOptions(failOpt);
			}
			catch
			{ }
		}

		/// <summary>
		/// Assigns fixed values on every call. CommandEndedActions does not restore these flags, so
		/// they stay in effect after the command.
		/// </summary>
		public static void SetOptimizationFlags()
		{
			GLOBAL_SETTINGS.TRY_TO_REFRESH_AFTER_ASSIGNING_CURVE = false;

			GLOBAL_SETTINGS.ENABLE_PARAMETER_CACHE = true;
			GLOBAL_SETTINGS.OPTIMIZATION_DISABLE_REFRESH = true;
			GLOBAL_SETTINGS.OPTIMIZATION_DISABLE_SET_EXTENDED = false;
			GLOBAL_SETTINGS.OPTIMIZATION_DISABLE_DISSALLOW_JOINS = false;
			OpeningProfilesUtilities.OPTIMIZATION_REPLACE_REGENERATE_WITH_ROLLBACK = true;
			BaseProfileManager.OPTIMIZATION_REPLACE_REGENERATE_WITH_ROLLBACK = true;

			GLOBAL_SETTINGS.OPTIMIZATION_DISABLE_CENTER_PARAMETRS = false;
			GLOBAL_SETTINGS.OPTIMIZATION_DISABLE_SECTION_ROTATION_PARAMETER = false;
			GlobalTransaction.OPTIMIZATION_DISABLE_COMMIT = false;
		}

		/// <summary>
		/// Built as the unit-specific library path, then "Library", then the MainFamilies
		/// subfolder.
		/// </summary>
		public static string GetMainLibraryFilesLocation()
		{
			return Path.Combine(
				ConfigAppDomain.GetComponentLibaryPathToMetricOrImperial(),
				"Library",
				LoadFramingTypesFromLibraryService.MainFamilies);
		}

		/// <summary>
		/// Wood walls use the GravityPointAndGridFamilies subfolder, and all other cases fall back
		/// to the main families location.
		/// </summary>
		public static string GetWorkshopGridAndGravityPointMainLibraryFilesLocation()
		{
			if (GLOBAL_STATE.IsWoodWall())
			{
				return Path.Combine(
					ConfigAppDomain.GetComponentLibaryPathToMetricOrImperial(),
					"Library",
					LoadFramingTypesFromLibraryService.GravityPointAndGridFamilies);
			}
			else
			{
				return GetMainLibraryFilesLocation();
			}
		}

		/// <summary>
		/// All steps share one try block, so an exception in an earlier reset skips the later
		/// steps, including hiding the progress bar, and the method itself never throws.
		/// </summary>
		public static void CommandEndedActions()
		{
			try
			{
				GLOBAL_SETTINGS.SetStaticDocument(null);
				GLOBAL_SETTINGS.GlobalBeamsCache = null;
				GLOBAL_SETTINGS.GlobalDetailsStatic = null;		

				GLOBAL_STATE.ResetParameterPersistor();

				GLOBAL_STATE.CreateAssemblyCalback = null;

				FramingMissingTypesErrorLoger.LogItems = new List<AssemblyErrorLogItemFraming>();

				//Hide ProgressBar
				if (ProgressControl.IsShown)
				{
					//Isn't allways hiden due to exceptions first was BomCreator 
					ProgressControl.Hide();
				}
			}
			catch
			{
			}
		}

		#endregion

	}
}
