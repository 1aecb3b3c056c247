/*
 * Tests the gap settings of wall types edited through ExportDataForm. The theory saves a gap entry
 * and a column selection in the user folder. It then wires a fill handler that copies each type's
 * WallTypeGapInformation into its row, and a callback that copies the edited cells back into the
 * same objects. The form's OK and Cancel handlers are swapped for ones that only close it, and a
 * Shown hook edits the first row and clicks a button. The test itself then runs the callback,
 * saves only on OK and reads the file back. The fact reaches the dialog opened by Core's GapConfig
 * through Application.Idle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using DalleTor.Revit.Extentions.BID.WallJoins;
using DalleTor.Revit.Extentions.BID.WallJoins.Configuration;
using DalleTor.Revit.Extentions.Common.Controls;
using DalleTor.Revit.UValue.Forms;
using DalleTor.Revit.UnitUtilities;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.WallJoins
{
    /// <summary>
    /// Core's GapConfig: a row for each basic wall type, filled from the saved gap configuration
    /// through Core's fill callback; the user edits the cells and clicks OK or Cancel; on OK the
    /// edited rows go back into the configuration, which is saved.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class ExportDataFormTests
    {
        /// <summary>
        /// Only the first two keys get values, AllowJoins and the gap distance; the other three
        /// only become columns.
        /// </summary>
        private static readonly string[] GapKeys = { "globalCaptionSWAllowJoins", "globalCaptionSWGapDistance", "globalCaptionSWGapDistanceNonStructural", "globalCaptionSWGapDistanceHorizontal", "globalCaptionSWGapDistanceNonStructuralHorizontal" };

        // The columns are named by the keys' captions, as Core names them.
        private static readonly string[] GapColumns = GapKeys.Select(x => Localization.GetString(x)).ToArray();

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GapConfiguration_IsSavedOnOkAndReadBack(bool ok)
        {
            var model = new WallJoinsModel();
            // A curtain wall type, which the assertions below require to be left out of the listed
            // types.
            model.Doc.AddElement(new WallType { Name = "Curtain", Kind = WallKind.Curtain });
            var saved = new WallTypesXmlInformation();
            // 20 / 304.8 is 20 mm in feet, the unit the gap is stored in; the form is expected to
            // show it as "20".
            saved.AddUpdateType(new WallTypeGapInformation { WallTypeName = model.Type.Name, GapDistance = 20 / 304.8 });
            ApplicationData.SerializeXml(saved, WallJoinsManager.wallTypesXmlFileName);
            // Saves the five captions as the browser's chosen parameters, giving the table the
            // columns the fill handler writes to.
            ElementBrowser.SaveSelectedParameters(GapKeys.Select(k => new ParameterInfo(Localization.GetString(k), StorageType.String, k)).ToList(), "WallTypesGapConfiguration.xml");

            var compForm = new SelectCategoryInhWall(model.UiApp);
            compForm.GetAllCategories();
            List<ElementInfoCS> all = compForm.Elements.Select(e => new ElementInfoCS(e, true)).ToList();
            // Fill and callback share this one instance, so the callback's edits land in what is
            // saved below.
            var wallTypesXml = ApplicationData.DeserializeXml(typeof(WallTypesXmlInformation), WallJoinsManager.wallTypesXmlFileName) as WallTypesXmlInformation;
            string shownGap = null;

            EventHandler fill = (sender, e) =>
            {
                var table = (DataTable)sender;
                table.Columns.Add("GapInfo", typeof(WallTypeGapInformation));
                foreach (DataRow row in table.Rows)
                {
                    // The hidden AGAElementHid column holds each row's ElementInfoCS; the returned
                    // entry is kept in GapInfo so the callback updates that same object.
                    WallTypeGapInformation info = wallTypesXml.AddUpdateType(((ElementInfoCS)row["AGAElementHid"]).Element);
                    row["GapInfo"] = info;
                    row[GapColumns[0]] = info.AllowJoins;
                    row[GapColumns[1]] = MyUnit.ConvertLengthFromApiToVisibleStringValue(info.GapDistance, model.Doc);
                }
            };
            EventHandler callback = (sender, e) =>
            {
                foreach (DataRow row in ((DataTable)sender).Rows)
                {
                    var info = (WallTypeGapInformation)row["GapInfo"];
                    info.AllowJoins = (bool)row[GapColumns[0]];
                    // The cell's text is read as a length in the document's visible unit: "35"
                    // becomes 35 / 304.8 feet.
                    info.GapDistance = MyUnit.ConvertToApiFromVisibleStringValue(DtUtilities.GetRowValue<string>(row, GapColumns[1]), model.Doc, UnitType.UT_Length);
                    wallTypesXml.AddUpdateType(info);
                }
            };

            var form = new ExportDataForm(model.UiApp);
            // The form's own handlers are removed so a click only sets DialogResult and closes;
            // the callback and the save are done by the test below.
            form.buttonOk.Click -= new EventHandler(form.buttonOk_Click);
            form.buttonOk.Click += (s, e) => { form.DialogResult = DialogResult.OK; form.Close(); };
            form.buttonCancel.Click -= new EventHandler(form.buttonClose_Click);
            form.buttonCancel.Click += (s, e) => { form.DialogResult = DialogResult.Cancel; form.Close(); };
            // BeginInvoke defers the edit until the modal loop is running; the shown gap is read
            // before the cells are overwritten with true and "35".
            form.Shown += (s, e) => form.BeginInvoke((MethodInvoker)(() =>
            {
                DataRow row = form.elementBrowser2._dataTable.Rows[0];
                shownGap = (string)row[GapColumns[1]];
                row[GapColumns[0]] = true;
                row[GapColumns[1]] = "35";
                (ok ? form.buttonOk : form.buttonCancel).PerformClick();
            }));

            form.ShowDialog(model.UiApp, new List<Document> { model.Doc }, all, new HashSet<ElementInfoCS>(all), 0, callback, fill);
            // Runs on Cancel too, so the in-memory configuration is updated either way; only the
            // save below makes OK and Cancel differ: 35 mm with joins allowed on OK, the stored 20
            // mm with joins off on Cancel.
            callback(form.elementBrowser2._dataTable, null);
            if (form.DialogResult == DialogResult.OK)
                ApplicationData.SerializeXml(wallTypesXml, WallJoinsManager.wallTypesXmlFileName);

            var read = (WallTypesXmlInformation)ApplicationData.DeserializeXml(typeof(WallTypesXmlInformation), WallJoinsManager.wallTypesXmlFileName);
            Assert.Equal(new[] { model.Type.Name }, all.Select(e => e.Element.Name));
            Assert.Equal("20", shownGap);
            Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, form.DialogResult);
            Assert.Equal(ok, read.WallTypes.Single().AllowJoins);
            Assert.Equal((ok ? 35 : 20) / 304.8, read.WallTypes.Single().GapDistance, 9);
        }

        [Fact]
        public void GapConfig_ListsTheWallTypesOnlyWithAWallSelected()
        {
            var model = new WallJoinsModel();
            // One wall is selected; its type is expected to be the only row.
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { model.Add(0, 0, 8, 0).Id });
            DalleTor.Revit.SmartWalls.Core.Core.uiApp = model.UiApp;
            List<Element> listed = null;
            EventHandler idle = null;
            // Runs on each idle until the dialog is open, then unhooks itself so it acts once,
            // records the listed types and cancels, which ends GapConfig with Cancelled.
            idle = (s, e) =>
            {
                ExportDataForm form = Application.OpenForms.OfType<ExportDataForm>().FirstOrDefault();
                if (form == null)
                    return;
                Application.Idle -= idle;
                listed = form.elementBrowser2._dataTable.Rows.Cast<DataRow>().Select(r => ((ElementInfoCS)r["AGAElementHid"]).Element).ToList();
                form.buttonCancel.PerformClick();
            };
            Application.Idle += idle;

            Assert.Equal(Autodesk.Revit.UI.Result.Cancelled, new DalleTor.Revit.SmartWalls.Core.Core().GapConfig(model.UiApp));
            Assert.Equal(new[] { model.Type.Name }, listed.Select(e => e.Name));
        }
    }
}
