/*
 * Runs AssemblyUpdater.UpdateAssembly over a selection that mixes assembly hosts and assemblies.
 * Configurations come from a saved XML list that names a title block, a template sheet and the
 * views to make. Each assembly finds its configuration by the name saved in its multi-host schema
 * info. The updater keeps views that already exist under the expected name and creates the missing
 * ones, named after the assembly. It puts them on one sheet carrying the template's annotations,
 * and it logs assemblies whose configuration lists no views.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.Framing4D
{
    /// <summary>
    /// The collection is shared because the configurations file is written to the user folder.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class AssemblyUpdaterTests
    {
        private readonly Document _doc = new Document();
        private readonly UIApplication _uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());

        private static AssemblyViewConfigItem ViewItem(RevitAssemblyViewType type, string name)
        {
            return new AssemblyViewConfigItem { AssemblieViewType = type, ViewName = name };
        }

        private (AssemblyInstance Assembly, Element Host) AddAssembly(string name, string configurationName)
        {
            Element host = _doc.AddElement(new FamilyInstance());
            // The host is the assembly's only member, so selecting the host leads the updater to
            // this assembly.
            AssemblyInstance assembly = AssemblyInstance.Create(_doc, new List<ElementId> { host.Id }, ElementId.InvalidElementId);
            assembly.Name = name;
            // The saved configuration name is what ties the assembly to a
            // FrameAssemblyConfiguration.
            new MultiHostAssemblyInstanceInfoSchemaProvider().Provide().SaveInfo(assembly, new MultiHostAssemblyInstanceInfo { ConfigurationName = configurationName });
            return (assembly, host);
        }

        private List<View> ViewsOf(AssemblyInstance assembly)
        {
            return new FilteredElementCollector(_doc).OfClass(typeof(View)).Cast<View>().Where(v => v.AssociatedAssemblyInstanceId == assembly.Id).ToList();
        }

        [Fact]
        public void UpdateAssembly_MakesTheMissingViewsOnTheSheetsAndLogsAnAssemblyWithoutViews()
        {
            ApplicationData.SerializeXml(new List<FrameAssemblyConfiguration>
            {
                new FrameAssemblyConfiguration
                {
                    Name = "Walls", TitleBlockName = "A1", TemplateSheetName = "Template", CopyAnnotationViewsFromTemplate = true,
                    Views = { ViewItem(RevitAssemblyViewType.TreeDOrtho, "3D"), ViewItem(RevitAssemblyViewType.Invalid, "none"), ViewItem(RevitAssemblyViewType.ElevationFront, "Front"), ViewItem(RevitAssemblyViewType.SchedulePartList, "Parts") },
                },
                new FrameAssemblyConfiguration { Name = "Empty", TitleBlockName = "A1" },
            }, FrameAssemblyConfigurationSystem.ConfigurationsFileName);
            // The configurations file is written before the document is opened.
            _uiApp.OpenDocument(_doc);

            (AssemblyInstance Assembly, Element Host) first, second, empty;
            View existing;
            using (var tr = new Transaction(_doc, "setup"))
            {
                tr.Start();
                _doc.AddElement(new FamilySymbol { Name = "A1", Category = new Category(BuiltInCategory.OST_TitleBlocks, "Title Blocks") });
                // The sheet is named to match the configuration's TemplateSheetName, and its note
                // is the annotation expected on every new sheet.
                ViewSheet template = ViewSheet.Create(_doc, ElementId.InvalidElementId);
                template.Name = "Template";
                _doc.AddElement(new FamilyInstance { Name = "note", Category = new Category(BuiltInCategory.OST_TextNotes, "Text Notes"), OwnerViewId = template.Id });
                first = AddAssembly("W1", "Walls");
                second = AddAssembly("W2", "Walls");
                empty = AddAssembly("W3", "Empty");
                // W1 already has a 3D view under the name the updater would give it. The expected
                // names contain one 3D view, and the later Contains check shows this one was kept.
                existing = AssemblyViewUtils.Create3DOrthographic(_doc, first.Assembly.Id);
                existing.Name = "W1 - 3D";
                tr.Commit();
            }

            // The selection names W1 twice, once by host and once by assembly, yet W1 still gets a
            // single sheet.
            _uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { second.Host.Id, first.Host.Id, empty.Assembly.Id, first.Assembly.Id });
            Result result;
            using (var tr = new Transaction(_doc, "update"))
            {
                tr.Start();
                result = new AssemblyUpdater(_uiApp, FrameAssemblyType.Frame).UpdateAssembly();
                tr.Commit();
            }

            Assert.Equal(Result.Succeeded, result);
            // The updater clears the selection when it is done.
            Assert.Empty(_uiApp.ActiveUIDocument.Selection.GetElementIds());
            foreach (AssemblyInstance assembly in new[] { first.Assembly, second.Assembly })
            {
                List<View> views = ViewsOf(assembly);
                ViewSheet sheet = views.OfType<ViewSheet>().Single();
                Assert.Equal(new[] { assembly.Name + " - 3D", assembly.Name + " - Front", assembly.Name + " - Parts" }, views.Where(v => v != sheet).Select(v => v.Name));
                // Each view that is not a schedule gets a viewport on the sheet, in the same order
                // as the views.
                Assert.Equal(views.Where(v => v != sheet && !(v is ViewSchedule)).Select(v => v.Id), sheet.GetAllViewports().Select(id => ((Viewport)_doc.GetElement(id)).ViewId));
                // Schedules go onto the sheet as schedule sheet instances instead of viewports.
                Assert.Equal(views.OfType<ViewSchedule>().Select(v => v.Id), new FilteredElementCollector(_doc, sheet.Id).OfType<ScheduleSheetInstance>().Select(x => x.ScheduleId));
                // The sheet holds the A1 title block named by the configuration and the note
                // copied from the template sheet.
                Assert.Equal(new[] { "A1", "note" }, new FilteredElementCollector(_doc, sheet.Id).OfClass(typeof(FamilyInstance)).Select(x => x.Name));
            }

            Assert.Contains(existing, ViewsOf(first.Assembly));
            Assert.Empty(ViewsOf(empty.Assembly));
            // The Empty configuration lists no views, which produces exactly one log entry, and it
            // points at W3's assembly.
            var logged = Assert.Single(AssemblyErrorLoger.LogItems);
            Assert.Equal(ReportItemType.CannotFindViewConfigurationInAssemblyConfig, logged.ItemType);
            Assert.Equal(empty.Assembly.Id, logged.ElementId);
        }
    }
}
