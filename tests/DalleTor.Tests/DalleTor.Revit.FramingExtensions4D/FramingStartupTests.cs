/*
 * Covers the framing tool's start-up and per-command set-up: initialising app-domain values and
 * user folders from a tool definition and the document's unit system, opening a transaction group
 * and a transaction with the framing failure options, and resetting globals when a command ends.
 * Most of what is checked lives in static state (GLOBAL_PARAMETERS, GLOBAL_SETTINGS, GLOBAL_STATE,
 * ConfigAppDomain, the missing-types log and Progress). The class therefore shares the user-folder
 * collection, so these tests never run in parallel with other tests that read or change that
 * state.
 */
using System.IO;
using Ac.Revit.FramingIntegration;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ProgressBar;
using DalleTor.Revit.FramingExtensions4D;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.Library;
using DalleTor.Revit.FramingExtensions4D.Classes.StartUp;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.Framing
{
    /// <summary>
    /// What the framing tool sets up when it starts, around each command and each transaction.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class FramingStartupTests
    {
        private readonly UserFolderFixture _fixture;

        public FramingStartupTests(UserFolderFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// An older settings folder named after DisplayName holds Config.xml. With an imperial
        /// document, InitalizeAppDomain is expected to return Lib\Imperial, set the Imperial
        /// prefixes and units, carry Config.xml into "Frame Walls 2021 User Settings", create its
        /// Window Settings folder, and name the main tool folder from the second definition's
        /// DisplayName "Framing". A document with no unit system set then switches the prefixes to
        /// Metric.
        /// </summary>
        [Fact]
        public void StartUp_MigratesAndCreatesTheUserFolders_AndSetsLibraryAndUnitPrefix()
        {
            string oldSettings = Path.Combine(_fixture.Root, UserFolderFixture.Product, "Frame Walls User Settings");
            Directory.CreateDirectory(oldSettings);
            File.WriteAllText(Path.Combine(oldSettings, "Config.xml"), "x");
            var tool = new FramingToolDefinition
            {
                ParentFolderName = UserFolderFixture.Product, ToolFolderName = UserFolderFixture.SubProduct,
                DisplayName = "Frame Walls", LibraryLocation = "Lib", VersionMajor = 21
            };
            try
            {
                string library = FramingStartupUtils.InitalizeAppDomain(new Document { DisplayUnitSystem = DisplayUnit.IMPERIAL }, tool,
                    new FramingToolDefinition(tool) { DisplayName = "Framing" });

                Assert.Equal(Path.Combine("Lib", "Imperial"), library);
                Assert.Equal(("Imperial", "I", DisplayUnit.IMPERIAL), (GLOBAL_PARAMETERS.CONF_PREFIX, GLOBAL_PARAMETERS.CONF_PREFIX_SHORT, GLOBAL_PARAMETERS.DUT));
                // The component library path is the returned library path with a trailing
                // backslash.
                Assert.Equal(library + "\\", ConfigAppDomain.GetComponentLibaryPathToMetricOrImperial());
                string product = Path.Combine(_fixture.Root, UserFolderFixture.Product);
                Assert.True(File.Exists(Path.Combine(product, "Frame Walls 2021 User Settings", "Config.xml")));
                Assert.True(Directory.Exists(Path.Combine(product, "Frame Walls 2021 User Settings", "Window Settings")));
                Assert.Equal(Path.Combine(product, "Framing 2021 User Settings"), ConfigurationRepositoryPathUtils.GetFramingToolsMainToolFolder());
                Assert.True(Directory.Exists(ConfigurationRepositoryPathUtils.GetFramingToolsMainToolFolder()));

                FramingStartupUtils.InitalizeLibraryTypeByMetricImperial(new Document());
                Assert.Equal(("Metric", "M", "Metric"), (GLOBAL_PARAMETERS.CONF_PREFIX, GLOBAL_PARAMETERS.CONF_PREFIX_SHORT, ConfigAppDomain.GetComponentLibraryUnitType()));
            }
            finally
            {
                // Reset in finally, so this app-domain value is cleared for later tests in the
                // collection even when an assertion fails.
                ConfigAppDomain.SetValue("ApplicationData_SubProductC56_HACK", null);
            }
        }

        /// <summary>
        /// A catalogue path registered through CustomLoadFamilyDefaultPath is expected to be gone
        /// after InitAndStartTransaction. The group takes the last name argument and the
        /// transaction the first. One failure options object sits on the transaction and in
        /// GlobalTransaction.FailOpt, with a FramingFailuresPreprocessor and ClearAfterRollback
        /// set; a warning added before Commit is expected to be gone after it.
        /// </summary>
        [Fact]
        public void FramingTransaction_StartsGroupThenTransaction_WithTheFramingFailureOptions()
        {
            var uiDoc = new UIDocument(new Document());
            new CustomLoadFamilyDefaultPath(uiDoc.Application.Application).SetAsFirst("Catalogue");
            TransactionGroup group = null;
            Transaction tr = null;

            var options = FramingStartupUtils.InitAndStartTransaction(uiDoc, ref group, ref tr, "Frame", "action", "Framing");

            Assert.True(group.HasStarted() && tr.HasStarted());
            Assert.Equal(("Framing", "Frame"), (group.GetName(), tr.GetName()));
            Assert.Same(options, tr.GetFailureHandlingOptions());
            Assert.Same(options, GlobalTransaction.FailOpt);
            Assert.IsType<FramingFailuresPreprocessor>(options.FailuresPreprocessor);
            Assert.True(options.ClearAfterRollback);
            Assert.Empty(uiDoc.Application.Application.GetLibraryPaths());
            uiDoc.Document.Warnings.Add("Members overlap.");
            Assert.Equal(TransactionStatus.Committed, tr.Commit());
            Assert.Empty(uiDoc.Document.Warnings);
        }

        /// <summary>
        /// SetOptimizationFlags is checked first, then each global that command end should reset is
        /// filled, a log item is added and progress is shown. CommandEndedActions is expected to
        /// null the document, caches and callback, empty the log and hide the progress.
        /// </summary>
        [Fact]
        public void CommandEnd_ResetsTheCommandsDocumentCachesLogAndProgress()
        {
            FramingStartupUtils.SetOptimizationFlags();
            Assert.True(GLOBAL_SETTINGS.ENABLE_PARAMETER_CACHE && GLOBAL_SETTINGS.OPTIMIZATION_DISABLE_REFRESH);
            Assert.False(GLOBAL_SETTINGS.TRY_TO_REFRESH_AFTER_ASSIGNING_CURVE);
            GLOBAL_SETTINGS.SetStaticDocument(new Document());
            GLOBAL_SETTINGS.GlobalBeamsCache = new BeamTypesCahce();
            GLOBAL_SETTINGS.GlobalDetailsStatic = new object();
            GLOBAL_STATE.CreateAssemblyCalback = () => { };
            FramingMissingTypesErrorLoger.LogItems.Add(new AssemblyErrorLogItemFraming(ReportItemType.AssemblyCreated, null, ""));
            Progress.Show("Framing");

            FramingStartupUtils.CommandEndedActions();

            Assert.Null(GLOBAL_SETTINGS.StaticDocument);
            Assert.Null(GLOBAL_SETTINGS.GlobalBeamsCache);
            Assert.Null(GLOBAL_SETTINGS.GlobalDetailsStatic);
            Assert.Null(GLOBAL_STATE.CreateAssemblyCalback);
            Assert.Empty(FramingMissingTypesErrorLoger.LogItems);
            Assert.False(Progress.IsShown);
        }
    }
}
