/*
 * Checks settings the framing tool keeps under user folders: which integration is active, how the
 * smart-connections integration seeds a shared configuration folder from the library and activates
 * it, and how the configuration path settings are migrated from an older folder and then changed.
 * Folder paths come from UserFolderFixture.Root and from app-domain values set through
 * ConfigAppDomain.SetValue, which is static state shared with the other tests in the same
 * collection.
 */
using System;
using System.IO;
using Ac.Revit.FramingIntegration;
using Autodesk.Revit.DB;
using DalleTor.CommonControls.Services;
using DalleTor.Revit.FramingExtensions4D.Classes.StartUp.ToolIntegrations;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.Framing
{
    /// <summary>
    /// The settings the framing tool keeps in the user's folders.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class FramingSettingsTests
    {
        private readonly UserFolderFixture _fixture;

        public FramingSettingsTests(UserFolderFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Both overrides name the same guid, "main", which the activation test uses.
        /// </summary>
        private class WallTools : FramingIntegrationsManagerBase
        {
            public override FramingToolDefinition GetMainToolDefinition()
            {
                return new FramingToolDefinition { Guid = "main", ParentFolderName = "Product012", ToolFolderName = "Walls" };
            }

            protected override string GetMainToolGuid()
            {
                return "main";
            }
        }

        /// <summary>
        /// Each step builds a new WallTools, so the active tool must come back from persisted
        /// settings rather than from an instance. Before activation the active tool has
        /// VersionMajor 0, an unknown guid gives null, and after SetActive("main") a fresh manager
        /// reports guid "main" with VersionMajor 21.
        /// </summary>
        [Fact]
        public void ActiveIntegration_IsPersistedAndReadBackByTheNextManager()
        {
            Assert.Equal(0, new WallTools().GetActiveTool().VersionMajor);
            Assert.Null(new WallTools().SetActive("unknown"));

            new WallTools().SetActive("main");

            FramingToolDefinition active = new WallTools().GetActiveTool();
            Assert.Equal("main", active.Guid);
            Assert.Equal(21, active.VersionMajor);
        }

        /// <summary>
        /// The library holds Metric/Smart Connections Configurations/Details.xml and the main
        /// tool's user folder is set through ConfigAppDomain. IntegrateToSmartDetails is expected
        /// to return true, call the callback with the tool's own definition, copy Details.xml into
        /// the main folder's Smart Connections Configurations, and record that folder as the active
        /// location in the SmartConnections PathConfiguration.xml.
        /// </summary>
        [Fact]
        public void SmartDetailsIntegration_SeedsTheSharedFolderFromTheLibraryAndActivatesIt()
        {
            string mainToolFolder = Path.Combine(_fixture.Root, "Main 2021 User Settings");
            string library = Path.Combine(_fixture.Root, "Library");
            Directory.CreateDirectory(Path.Combine(library, "Metric", "Smart Connections Configurations"));
            File.WriteAllText(Path.Combine(library, "Metric", "Smart Connections Configurations", "Details.xml"), "x");
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsC56.MainTool.SpecialFolderForUserSpecificFiles", mainToolFolder);
            var tool = new FramingTool { Definition = new FramingToolDefinition { LibraryLocation = library } };
            IFramingToolDefinition setUpFor = null;

            Assert.True(new SmartDetailsIntegrationManager().IntegrateToSmartDetails(tool, new Document(), (definition, doc) => setUpFor = definition));

            string shared = Path.Combine(mainToolFolder, "Smart Connections Configurations");
            Assert.Same(tool.Definition, setUpFor);
            Assert.True(File.Exists(Path.Combine(shared, "Details.xml")));
            string settingsFile = Path.Combine(ApplicationData.GetApplicationDataAndToolFolder("Tools 4 Revit", "SmartConnections"), "PathConfiguration.xml");
            Assert.Equal(shared, ConfigurePathsController.Create().SetDirectoryPath(settingsFile).GetActiveLocation());
        }

        /// <summary>
        /// A fresh GUID-named user folder means PathConfiguration.xml does not exist yet, so
        /// finding it afterwards shows GetPathSettingsOld wrote it. Old settings with active path
        /// C:\Old Configurations are saved in the older folder; after SetPath the read-back active
        /// path is D:\New Configurations and the old path is no longer in Paths.
        /// </summary>
        [Fact]
        public void PathSettings_AreMigratedFromTheOldFolderAndAChangedPathIsReadBack()
        {
            string userFolder = Path.Combine(_fixture.Root, "User " + Guid.NewGuid().ToString("N"));
            ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles", userFolder);
            string oldFolder = Path.Combine(_fixture.Root, ApplicationData.GetToolNameFolderName(), "Wall+2015 Configurations");
            var old = new DalleTor.CommonControls.DTO.ConfigPaths();
            old.ActivateOrAddNew(@"C:\Old Configurations");
            ConfigurePathsController.Create().SetDirectoryPath(oldFolder).SaveSettings(old);

            var migrated = FramingConfigurationPathConfigUtils.GetPathSettingsOld();

            Assert.Equal(@"C:\Old Configurations", migrated.ActivePath);
            Assert.True(File.Exists(Path.Combine(userFolder, "PathConfiguration.xml")));

            FramingConfigurationPathConfigUtils.SetPath(migrated, @"D:\New Configurations");

            var readBack = FramingConfigurationPathConfigUtils.GetPathSettingsOld();
            Assert.Equal(@"D:\New Configurations", readBack.ActivePath);
            Assert.DoesNotContain(@"C:\Old Configurations", readBack.Paths);
            // The old folder is not uniquely named, so it is removed to keep later runs from
            // migrating it again.
            Directory.Delete(oldFolder, true);
        }
    }
}
