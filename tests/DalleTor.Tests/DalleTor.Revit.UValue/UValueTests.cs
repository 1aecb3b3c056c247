/*
 * Tests the U-value command against a fake document built by UValueModel. The model adds materials
 * and layered wall or floor types, each with one host element, and runs Core.Start while a timer
 * answers whatever forms it opens. The tests check several paths. The command stops at the licence
 * without changes. Start creates the missing table materials and writes U-value, Rsi and Rse to
 * the types of the selected walls, or of all types with no selection. A failed material value that
 * the user cancels leaves no U-value. The per-type settings round-trip through their parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementUtils;
using DalleTor.Revit.Extentions.Utilities;
using DalleTor.Revit.UValue;
using DalleTor.Revit.UValue.Commands;
using DalleTor.Revit.UValue.Forms;
using DalleTor.Revit.UValue.UValue;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.UValue
{
    /// <summary>
    /// A document of materials, and of types whose layers use them, each with a wall or floor.
    /// </summary>
    public class UValueModel
    {
        public readonly Document Doc = new Document();
        public readonly UIApplication UiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        /// <summary>
        /// Ids of the host elements in the order their types were added; the tests select a prefix
        /// of it.
        /// </summary>
        public readonly List<ElementId> Elements = new List<ElementId>();

        public UValueModel()
        {
            // Registers Doc with UiApp; the tests reach its selection through
            // UiApp.ActiveUIDocument.
            UiApp.OpenDocument(Doc);
        }

        public Material AddMaterial(string name)
        {
            return Doc.AddElement(new Material { Name = name });
        }

        /// <summary>
        /// Each layer's thickness is given in millimetres and stored in feet, e.g. 12.5 mm becomes
        /// 12.5 / 304.8 ≈ 0.041 ft, all as structural layers. A wall is added for a WallType and a
        /// floor for any other type.
        /// </summary>
        public T AddType<T>(T type, BuiltInCategory category, params (double Millimetres, Material Material)[] layers) where T : HostObjAttributes
        {
            type.Category = new Category(category, category.ToString());
            type.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(layers.Select(l => new CompoundStructureLayer(l.Millimetres / 304.8, MaterialFunctionAssignment.Structure, l.Material.Id)).ToList()));
            Doc.AddElement(type);
            HostObject element = type is WallType wallType ? new Wall { WallType = wallType } : new Floor { FloorType = type as FloorType };
            element.Category = type.Category;
            Elements.Add(Doc.AddElement(element).Id);
            return type;
        }

        /// <summary>
        /// Core.Start, the step just behind the licence check, with each message box answered in
        /// turn (OK when no answer is left).
        /// </summary>
        public Result Start(params DialogResult[] answers)
        {
            // Counts the answers given, so each form answered takes the next one.
            int shown = 0;
            // Start blocks in modal dialogs whose message loops still fire the timer, and setting
            // DialogResult on a modal form closes it. Every open form is answered on each tick,
            // e.g. Start(OK, Cancel) answers the first form with OK, the second with Cancel and
            // any later one with OK.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.DialogResult = shown < answers.Length ? answers[shown++] : DialogResult.OK;
                };
                timer.Start();
                return new Core(UiApp).Start(Core.Command.ModifyElements);
            }
        }

        public int MaterialCount
        {
            get { return new FilteredElementCollector(Doc).OfClass(typeof(Material)).GetElementCount(); }
        }

        public static Parameter Get(Element element, string name)
        {
            return ParameterUtilsAc.GetParameter(element, name);
        }
    }

    [Collection(UserFolderCollection.Name)]
    public class UValueTests
    {
        /// <summary>
        /// External surface resistance, the last term of every expected U-value below.
        /// </summary>
        private const double Rse = 0.04;

        [Fact]
        public void ModifyElements_StopsAtTheLicenceAndLeavesTheDocumentUnchanged()
        {
            var model = new UValueModel();
            Material concrete = model.AddMaterial("Concrete - Reinforced concrete");
            model.AddType(new WallType(), BuiltInCategory.OST_Walls, (200, concrete));
            string message = "";

            Assert.Equal(Result.Cancelled, new ModifyElements().Execute(new ExternalCommandData { Application = model.UiApp }, ref message, new ElementSet()));

            // The material, the type and its wall, and no parameter bound.
            Assert.Equal(3, new FilteredElementCollector(model.Doc).GetElementCount());
            Assert.Equal(0, model.Doc.ParameterBindings.Size);
        }

        [Fact]
        public void Start_LoadsTheTableAndWritesTheTypesUValues()
        {
            var model = new UValueModel();
            Material board = model.AddMaterial("Board - Gypsum plasterboard");
            Material wool = model.AddMaterial("Insulation - Mineral wool");
            Material concrete = model.AddMaterial("Concrete - Reinforced concrete");
            Material screed = model.AddMaterial("Screed - Cement screed");
            Material glass = model.AddMaterial("Glass - Float glass");
            var exterior = model.AddType(new WallType(), BuiltInCategory.OST_Walls, (12.5, board), (100, wool), (200, concrete));
            var glazed = model.AddType(new WallType(), BuiltInCategory.OST_Walls, (200, concrete), (10, glass));
            var slab = model.AddType(new FloorType(), BuiltInCategory.OST_Floors, (50, screed), (200, concrete));
            using (var transaction = new Transaction(model.Doc, "saved settings"))
            {
                transaction.Start();
                // Stores upward heat flow on the slab type only, which the second run uses.
                slab.AddParameter(Configurator.UValueConfiguarionParameterName, StorageType.String);
                new Configuration { InternalSurfaceHeatFlowDirection = Configuration.HeatFlowDirection.Up }.Save(slab);
                transaction.Commit();
            }
            // The exterior and glazed walls; the slab's floor is not selected.
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(model.Elements.Take(2).ToList());

            Assert.Equal(Result.Succeeded, model.Start());

            // The four table materials the document lacked are created, with their data.
            Assert.Equal(9, model.MaterialCount);
            var softwood = (Material)new FilteredElementCollector(model.Doc).OfClass(typeof(Material)).First(m => m.Name == "Timber - Softwood");
            Assert.Equal(0.13, UValueModel.Get(softwood, "λ-Value").AsDouble());
            Assert.Equal("ISO-05", UValueModel.Get(softwood, "BID_MaterialId").AsString());
            // 500 kg/m³ times 0.028316846592 m³ per cubic foot, about 14.158 kg per cubic foot.
            Assert.Equal(500 * 0.028316846592, model.Doc.GetElement(softwood.StructuralAssetId).get_Parameter(BuiltInParameter.PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY).AsDouble(), 9);
            // Each parameter's line ends with a newline, so ten lines split into eleven parts.
            Assert.Equal(10, SharedParameters.CreatedParameters.Split('\n').Length - 1);
            Assert.Equal("", SharedParameters.ExistingParameters);

            // Only the selected walls' types: the glazed one's glass has no λ-Value.
            Assert.Equal(1 / (0.13 + 0.0125 / 0.25 + 0.1 / 0.035 + 0.2 / 2.3 + Rse), UValueModel.Get(exterior, "UValue").AsDouble(), 9);
            Assert.Equal(0.13, UValueModel.Get(exterior, "Rsi").AsDouble());
            Assert.Equal(Rse, UValueModel.Get(exterior, "Rse").AsDouble());
            // A type without saved settings gets horizontal heat flow stored on it.
            Assert.Equal(Configuration.HeatFlowDirection.Horizontal, Configuration.Load(exterior).InternalSurfaceHeatFlowDirection);
            Assert.False(UValueModel.Get(glazed, "UValue").HasValue);
            Assert.False(UValueModel.Get(glazed, "Rsi").HasValue);
            Assert.False(UValueModel.Get(slab, "UValue").HasValue);

            // Renamed to check that the second run restores the table name.
            concrete.Name = "Beton";
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>());

            Assert.Equal(Result.Succeeded, model.Start());

            // The second load finds the materials by id; with nothing selected every type gets
            // its U-value, the slab by its saved settings.
            Assert.Equal(9, model.MaterialCount);
            Assert.Equal("Concrete - Reinforced concrete", concrete.Name);
            Assert.Equal("", SharedParameters.CreatedParameters);
            Assert.Equal(10, SharedParameters.ExistingParameters.Split('\n').Length - 1);
            // Rsi 0.10 from upward heat flow, 50 mm screed 0.036 and concrete 0.087, with Rse
            // about 0.263 in total, a U-value near 3.81.
            Assert.Equal(1 / (0.10 + 0.05 / 1.4 + 0.2 / 2.3 + Rse), UValueModel.Get(slab, "UValue").AsDouble(), 9);
            Assert.Equal(0.10, UValueModel.Get(slab, "Rsi").AsDouble());
            Assert.False(UValueModel.Get(glazed, "UValue").HasValue);
        }

        [Fact]
        public void Start_CancelledOnAFailedValueStopsTheRowAndWritesNoUValue()
        {
            var model = new UValueModel();
            Material concrete = model.AddMaterial("Concrete - Reinforced concrete");
            var wall = model.AddType(new WallType(), BuiltInCategory.OST_Walls, (200, concrete));
            // A one-row materials table in a temporary folder, named for the current region, whose
            // λ-Value "n/a" is not a number.
            string folder = Path.Combine(Path.GetTempPath(), "DalleTor.Tests.009." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Materials." + RegionUtils.GetRegionName("") + ".txt"),
                "Id\tClass\tName\tλ-Value\tCsph\tUnit weight\tDescription\tComments\tMark\tManufacturer\tModel\tURL\nX-1\tMasonry\tBrick\tn/a\t1000\t1800\tSolid\t\t\t\t\t\n");
            // Points material data loading at that folder; the finally block removes this setting
            // so other tests load the default table.
            ApplicationData.SerializeXml(new DataLoadConfigurationFields { Path = folder }, "MaterialsDataLoadConfiguration.xml");
            try
            {
                // OK to the shared parameters' report, Cancel to the failed λ-Value.
                Assert.Equal(Result.Cancelled, model.Start(DialogResult.OK, DialogResult.Cancel));
            }
            finally
            {
                File.Delete(ApplicationData.GetFileName("MaterialsDataLoadConfiguration.xml", false));
                Directory.Delete(folder, true);
            }

            // The brick is created from Class and Name, but with the row stopped its description
            // is never written.
            var brick = (Material)new FilteredElementCollector(model.Doc).OfClass(typeof(Material)).First(m => m.Name == "Masonry - Brick");
            Assert.Null(UValueModel.Get(brick, BuiltInParameter.ALL_MODEL_DESCRIPTION.ToString()).AsString());
            Assert.False(UValueModel.Get(wall, "UValue").HasValue);
        }

        [Fact]
        public void Configuration_IsReadBackFromTheType_AndAMissingOrBrokenSettingGivesNull()
        {
            var doc = new Document();
            var type = doc.AddElement(new WallType());
            // Without the settings parameter, Load gives null.
            Assert.Null(Configuration.Load(type));

            Parameter parameter = type.AddParameter(Configurator.UValueConfiguarionParameterName, StorageType.String);
            using (var transaction = new Transaction(doc, "settings"))
            {
                transaction.Start();
                new Configuration { InternalSurfaceHeatFlowDirection = Configuration.HeatFlowDirection.Down, AirLayerIsVentilated = true }.Save(type);
                Configuration read = Configuration.Load(type);
                Assert.Equal(Configuration.HeatFlowDirection.Down, read.InternalSurfaceHeatFlowDirection);
                Assert.True(read.AirLayerIsVentilated);

                // Cut-off XML in the parameter also makes Load give null.
                parameter.Set("<Configuration><Internal");
                Assert.Null(Configuration.Load(type));
                transaction.Commit();
            }

            // Structural foundations default to downward heat flow.
            Assert.Equal(Configuration.HeatFlowDirection.Down, Configuration.GetDefaultConfigurationByCategory(new Category(BuiltInCategory.OST_StructuralFoundation, "")).InternalSurfaceHeatFlowDirection);
        }
    }
}
