/*
 * Updates a list of multi-host assemblies by running one FrameAssemblyUpdater per assembly, with a
 * cancellable progress window. Errors are gathered in AssemblyErrorLoger and shown as a report at
 * the end. One FrameAssemblyConfigurationSystem and one parameter filter provider are shared by
 * every updater in a run. The parameterless overload collects assemblies through
 * FramedHostObjectSelectionManager, sorts them by level and id, and clears the selection first.
 * The static trigger entry point wraps a one-item update in its own transaction.
 */
using System.Collections.Generic;
using DalleTor.ProgressBar;
using DalleTor.Revit.FramingDimensioning.DataAccess.Repositories;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.GenericModelStackAssembly;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    using ElementUtils;
    using Autodesk.Revit.DB;
    using Revit.Extentions.Utilities;
    using System;
    using StartUp;

    public class AssemblyUpdater
    {
        readonly UIApplication _uiApp;
        FrameAssemblyType _frameAssemblyType;
        readonly ISmartTags _taggingManager;
        Transaction _tr;
        /// <summary>
        /// Built once in the constructor from the active document, so constructing the class
        /// requires an active UI document.
        /// </summary>
        private readonly ISmartDimensionsAvailableParameterFilters _documentParametersProvider;

        /// <summary>
        /// The other overload leaves the tagging manager null, and that null is passed on to every
        /// FrameAssemblyUpdater.
        /// </summary>
        public AssemblyUpdater(UIApplication uiApp, FrameAssemblyType frameAssemblyType,
            ISmartTags taggingManager) : this(uiApp, frameAssemblyType)
        {
            _taggingManager = taggingManager;
        }

        public AssemblyUpdater(UIApplication uiApp, FrameAssemblyType frameAssemblyType)
        {
            _frameAssemblyType = frameAssemblyType;
            _uiApp = uiApp;
            _documentParametersProvider =
                SmartDimensionsAvailableParametersProvider.Create(_uiApp.ActiveUIDocument
                    .Document);
        }

        /// <summary>
        /// A null or empty list skips all work and returns Succeeded, though the finally block
        /// still asks for the error report.
        /// </summary>
        public Result UpdateAssembly(List<MultiHostAssemblyInstanceInfo> assemblies)
        {
            try
            {
                if (assemblies != null && assemblies.Count > 0)
                {
                    Progress.Show(FramingLocalizationUtils.GetString("messageUpdatingAssemblySheet", Properties.Language.FramingLanguage.Resource), true);

                    Progress.ShowCancelButton();
                    int currentAssemblyIndex = 0;
                    // Initialised before any updater runs, so errors from this run feed the report
                    // shown in finally.
                    AssemblyErrorLoger.Init();
                    
                    FrameAssemblyConfigurationSystem frameAssemblyConfigurationSystem = new FrameAssemblyConfigurationSystem(_uiApp.ActiveUIDocument.Document);
                    foreach (var item in assemblies)
                    {
                        if (item.Assembly != null)
                        {
                            // The index only advances for items with an assembly. Example: three
                            // items with the second null show "1 of 3", then "2 of 3".
                            Progress.SetStatus(string.Format(FramingLocalizationUtils.GetString("messageUpdatingMultipleAssemblySheet", Properties.Language.FramingLanguage.Resource), ++currentAssemblyIndex, assemblies.Count));
                            Progress.SetTitle(string.Format(FramingLocalizationUtils.GetString("messageUpdatingMultipleAssemblySheet", Properties.Language.FramingLanguage.Resource), currentAssemblyIndex, assemblies.Count) + ". " + string.Format(FramingLocalizationUtils.GetString("globalMessageWallMark", Properties.Language.FramingLanguage.Resource), item.Assembly.Name));

                            // A failure on one assembly is swallowed, so the remaining assemblies
                            // still update.
                            try
                            {
                                FrameAssemblyUpdater updater = new FrameAssemblyUpdater(item, _uiApp, frameAssemblyConfigurationSystem, _documentParametersProvider, _taggingManager);
                                updater.Update();
                            }
                            catch
                            {
                            }
                        }

                        // Checked after every item, including null ones. Returning here still runs
                        // finally, which hides progress and shows the report; assemblies already
                        // updated are not undone by this method.
                        if (Progress.IsShown && Progress.WasTerminatedByUser)
                        {
                            return Result.Cancelled;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-item try, such as building the
                // configuration system or driving the progress window.
                DalleTor.Utilities.ErrorLogUtils.ErrorLogger.LogError(ex);
                return Result.Failed;
            }
            finally
            {
                if (Progress.IsShown)
                {
                    Progress.Hide(true);
                }
                
                AssemblyErrorLoger.ShowReportIfHasAnyItems();
            }

            return Result.Succeeded;
        }

        public Result UpdateAssembly()
        {
            // If gathering throws, the list stays null and the call below returns Succeeded
            // without doing anything. If only the sort throws, the unsorted list is used.
            List<MultiHostAssemblyInstanceInfo> assemblies = null;
            try
            {
                assemblies = FramedHostObjectSelectionManager.GetAssembliesFromHosts(_uiApp.ActiveUIDocument.Document,
                    _uiApp.ActiveUIDocument, FrameAssemblyType.Frame, null, new GenericStackAssembly());
                assemblies = SortUtilities.SortByLevelAndId(assemblies);

                SelectionUtils.ClearSelection(_uiApp.ActiveUIDocument);
            }
            catch
            {
            }

            return UpdateAssembly(assemblies);
        }

        /// <summary>
        /// Updates single sheet from trigger.
        /// </summary>
        /// <param name="asssembly">Assembly to update.</param>
        /// <param name="uiApp">UI APP.</param>
        /// <returns></returns>
        public static Result UpdateAssemblyFromTrigger(MultiHostAssemblyInstanceInfo asssembly, UIApplication uiApp)
        {
            //Start transaction
            Transaction tr = TransactionUtilities.Start(uiApp.ActiveUIDocument.Document, "Framing Assembly", FramingStartupUtils.InitFailureHandlingOptions);
            //Do update
            var result = new AssemblyUpdater(uiApp, FrameAssemblyType.Frame).UpdateAssembly(new List<MultiHostAssemblyInstanceInfo>
            {
                asssembly
            });
            //Commit transaction
            TransactionUtilities.Commit(tr);
            // The transaction is committed whatever the result, including Cancelled or Failed, so
            // changes made before a stop are kept.
            return result;
        }
    }
}
