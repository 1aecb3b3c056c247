using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.FramingDimensioning.DataAccess.Repositories;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    /// <summary>
    /// Brings one assembly's drawing sheet up to its configuration, in the caller's transaction:
    /// makes the configured views and schedules the assembly lacks, names them, places them on the
    /// assembly's sheet (made when there is none) and copies the template sheet's annotations.
    /// What it cannot do goes to the assembly error log; the views of other kinds (legends,
    /// single-category schedules, the back and up sections) are not made, and no smart dimensions
    /// or tags are placed.
    /// </summary>
    public class FrameAssemblyUpdater
    {
        // Sheet units (feet) between the centres of two views placed side by side.
        private const double ViewportSpacing = 1.0;

        /// <summary>
        /// A view type that is neither listed here nor handled in CreateView makes CreateView
        /// return null, and that is logged as not allowed.
        /// </summary>
        private static readonly Dictionary<RevitAssemblyViewType, AssemblyDetailViewOrientation> DetailViewOrientations = new()
        {
            { RevitAssemblyViewType.PlanDetail, AssemblyDetailViewOrientation.HorizontalDetail },
            { RevitAssemblyViewType.DetailSectionA, AssemblyDetailViewOrientation.DetailSectionA },
            { RevitAssemblyViewType.DetailSectionB, AssemblyDetailViewOrientation.DetailSectionB },
            { RevitAssemblyViewType.ElevationTop, AssemblyDetailViewOrientation.ElevationTop },
            { RevitAssemblyViewType.ElevationBottom, AssemblyDetailViewOrientation.ElevationBottom },
            { RevitAssemblyViewType.ElevationLeft, AssemblyDetailViewOrientation.ElevationLeft },
            { RevitAssemblyViewType.ElevationRight, AssemblyDetailViewOrientation.ElevationRight },
            { RevitAssemblyViewType.ElevationFront, AssemblyDetailViewOrientation.ElevationFront },
            { RevitAssemblyViewType.ElevationBack, AssemblyDetailViewOrientation.ElevationBack },
        };

        private readonly MultiHostAssemblyInstanceInfo _assemblyInfo;
        private readonly Document _doc;
        private readonly FrameAssemblyConfigurationSystem _configurationSystem;

        public FrameAssemblyUpdater(MultiHostAssemblyInstanceInfo assemblyInfo, UIApplication uiApp,
            FrameAssemblyConfigurationSystem configurationSystem,
            ISmartDimensionsAvailableParameterFilters documentParametersProvider, ISmartTags taggingManager)
        {
            _assemblyInfo = assemblyInfo;
            // Views and sheets are looked up and made in the active document.
            _doc = uiApp.ActiveUIDocument.Document;
            _configurationSystem = configurationSystem;
        }

        public void Update()
        {
            AssemblyInstance assembly = _assemblyInfo.Assembly;
            FrameAssemblyConfiguration configuration = _configurationSystem.GetConfiguration(_assemblyInfo);
            // A null configuration gives an empty list, so it is logged like one with no views.
            List<AssemblyViewConfigItem> viewItems = configuration?.Views
                .Where(x => x.AssemblieViewType != RevitAssemblyViewType.Invalid).ToList() ?? new List<AssemblyViewConfigItem>();

            // Checked before the sheet is looked up, so an assembly without view configuration
            // gets no new sheet.
            if (viewItems.Count == 0)
            {
                AssemblyErrorLoger.Log(ReportItemType.CannotFindViewConfigurationInAssemblyConfig, assembly,
                    string.Format(FramingLocalizationUtils.GetString("warnCannotFindViewConfigurationInAssemblyConfig"), assembly.Name));
                return;
            }

            ViewSheet sheet = GetOrCreateSheet(assembly, configuration);
            // Sheets are views too, so they are left out here and never taken for a configured
            // view.
            List<View> assemblyViews = new FilteredElementCollector(_doc).OfClass(typeof(View)).Cast<View>()
                .Where(x => x.AssociatedAssemblyInstanceId == assembly.Id && !(x is ViewSheet)).ToList();
            // Existing views are matched by full name: assembly "A1" and view name "Plan" give "A1
            // - Plan". A view renamed by hand is not found, and a new one is made.
            string viewNamePrefix = assembly.Name + " - ";

            foreach (AssemblyViewConfigItem item in viewItems)
            {
                View view = assemblyViews.FirstOrDefault(x => x.Name == viewNamePrefix + item.ViewName);
                if (view == null)
                {
                    view = CreateView(assembly, item.AssemblieViewType);
                    if (view == null)
                    {
                        AssemblyErrorLoger.Log(ReportItemType.AssemblyViewCreationNotAllowed, assembly,
                            string.Format(FramingLocalizationUtils.GetString("warnAssemblyViewCreationNotAllowed"), item.AssemblieViewType, assembly.Name));
                        continue;
                    }

                    // Named with the same prefix the lookup above matches.
                    item.SetViewName(view, item.ViewName, viewNamePrefix, true);
                }

                // Found views are passed on as well; PlaceOnSheet places nothing twice on the
                // sheet.
                PlaceOnSheet(sheet, view);
            }

            // The configuration is not null here: a null one gives no view items and returns
            // above.
            new AnnotationCopyBetweenViews().Process(_configurationSystem.GetTemplateSheet(configuration), sheet,
                configuration.CopyAnnotationViewsFromTemplate);
        }

        /// <summary>
        /// The assembly's sheet; a new one gets the configured title block, or none when the
        /// document lacks it.
        /// </summary>
        private ViewSheet GetOrCreateSheet(AssemblyInstance assembly, FrameAssemblyConfiguration configuration)
        {
            ViewSheet sheet = new FilteredElementCollector(_doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>()
                .FirstOrDefault(x => x.AssociatedAssemblyInstanceId == assembly.Id);
            if (sheet != null)
            {
                return sheet;
            }

            FamilySymbol titleBlock = _configurationSystem.GetTitleBlockType(configuration);
            if (titleBlock == null)
            {
                AssemblyErrorLoger.Log(ReportItemType.TitleBlockNotFoundInCurentProject, assembly,
                    string.Format(FramingLocalizationUtils.GetString("warnTitleBlockNotFoundInCurentProject"), configuration.TitleBlockName));
            }

            return AssemblyViewUtils.CreateSheet(_doc, assembly.Id, titleBlock?.Id ?? ElementId.InvalidElementId);
        }

        /// <summary>
        /// Places the view on the sheet, beside the views already there, unless it is placed
        /// already.
        /// </summary>
        private void PlaceOnSheet(ViewSheet sheet, View view)
        {
            // Collecting within the sheet's view lists only the schedules placed on this sheet.
            List<ScheduleSheetInstance> schedules = new FilteredElementCollector(_doc, sheet.Id).OfClass(typeof(ScheduleSheetInstance))
                .Cast<ScheduleSheetInstance>().ToList();
            // Each new view goes one spacing further right than the count of placed items. With 2
            // viewports and 1 schedule it goes at x = 3 ft, y = 0.
            var point = new XYZ((sheet.GetAllViewports().Count + schedules.Count) * ViewportSpacing, 0, 0);
            if (view is ViewSchedule)
            {
                // A schedule already on this sheet is not placed again.
                if (schedules.All(x => x.ScheduleId != view.Id))
                {
                    ScheduleSheetInstance.Create(_doc, sheet.Id, view.Id, point);
                }
            }
            else if (Viewport.CanAddViewToSheet(_doc, sheet.Id, view.Id))
            {
                Viewport.Create(_doc, sheet.Id, view.Id, point);
            }
        }

        private View CreateView(AssemblyInstance assembly, RevitAssemblyViewType viewType)
        {
            switch (viewType)
            {
                // These three are not detail sections; every other type goes through the
                // orientation table.
                case RevitAssemblyViewType.TreeDOrtho:
                    return AssemblyViewUtils.Create3DOrthographic(_doc, assembly.Id);
                case RevitAssemblyViewType.SchedulePartList:
                    return AssemblyViewUtils.CreatePartList(_doc, assembly.Id);
                case RevitAssemblyViewType.ScheduleMaterialakeoff:
                    return AssemblyViewUtils.CreateMaterialTakeoff(_doc, assembly.Id);
            }

            return DetailViewOrientations.TryGetValue(viewType, out AssemblyDetailViewOrientation orientation)
                ? AssemblyViewUtils.CreateDetailSection(_doc, assembly.Id, orientation)
                : null;
        }
    }
}
