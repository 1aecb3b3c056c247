/*
 * Tests the horizontal wall split and the stored split settings. Horizontal splits go through
 * SplitHorizontally, which runs a WallsSpliterHorizontallyBySpacingType inside a transaction and
 * reads back each piece's base offset and height. The levels and reference planes case gives a
 * ShowPlanesSelection callback in place of the selection window. Settings are entered as view
 * model strings or form text and are read back from their stores after those stores have been
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.UI.Views;
using DalleTor.SplitExtentions.Enums;
using DalleTor.SplitExtentions.View.ViewModels;
using DalleTor.Tests.Utilities;
using Prism.Events;
using Xunit;

namespace DalleTor.Tests.SmartWalls
{
    [Collection(UserFolderCollection.Name)]
    public class SplitSettingsAndHorizontalTests
    {
        /// <summary>As Core: the horizontal split in its transaction; the pieces' base offsets and heights.</summary>
        private static List<double[]> SplitHorizontally(SplitWallsModel model, SpacingType spacingType, WallsSpliterHorizontallyBySpacingType spliter, Wall wall)
        {
            model.DocH.StartTransaction("split", new SplitWallsFailuresPreprocessor(), null);
            SplitResult result = spliter.SplitWalls(new List<Wall> { wall }, spacingType);
            // The flag passed is true when the split did not succeed.
            model.DocH.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
            // Values are rounded to 6 places so floating-point noise does not break the exact
            // comparisons, and they are sorted by base offset so the collector's order does not
            // matter.
            return model.Walls().Select(w => new[] { w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble(), w.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble() })
                .Select(p => p.Select(v => Math.Round(v, 6)).ToArray()).OrderBy(p => p[0]).ToList();
        }

        [Fact]
        public void Horizontal_settings_are_saved_by_their_view_model_and_split_by_spacing()
        {
            var model = new SplitWallsModel();
            var provider = new HorizontalSplitSettingsBySpacingRepositoryProvider();
            // Saving an empty list clears settings left by earlier tests, so the single stored
            // entry checked below is the one this view model writes.
            provider.Save(new List<DalleTor.SplitExtentions.Settings.SplitBySpacingSettings>());
            var eventAggregator = new EventAggregator();
            var viewModel = new SplitBySpacingSettingViewModel(eventAggregator, model.DocH, provider.Provide(eventAggregator));
            viewModel.LoadSettings().Wait();
            // The text is divided by 304.8, millimetres to feet, when saved: 914.4 becomes a panel
            // of 3 and 30.48 becomes a gap of 0.1.
            viewModel.PanelSize = "914.4";
            viewModel.Gap = "30.48";
            viewModel.OkCommand.Execute(null);

            var stored = Assert.Single(provider.Load());
            Assert.Equal(3, stored.PanelSize, 6);
            Assert.Equal(0.1, stored.Gap, 6);

            Wall wall = model.AddWall(20);
            // The model wall stands at base offset 0.5 and is 10 high, so it spans 0.5 to 10.5.
            // Cuts fall every 3 from 0.5, at 3.5, 6.5 and 9.5, each with a 0.1 gap centred on it.
            // That gives pieces 0.5–3.45, 3.55–6.45, 6.55–9.45 and 9.55–10.5, with heights 2.95,
            // 2.9, 2.9 and 0.95.
            var pieces = SplitHorizontally(model, SpacingType.Horizontally, new WallsSpliterHorizontallyBySpacingType(model.DocH), wall);

            Assert.Equal(new[] { new[] { 0.5, 2.95 }, new[] { 3.55, 2.9 }, new[] { 6.55, 2.9 }, new[] { 9.55, 0.95 } }, pieces);
        }

        [Theory]
        [InlineData(SpacingType.Levels, false)]
        [InlineData(SpacingType.ReferenceLevels, true)]
        public void Levels_and_horizontal_reference_planes_chosen_by_the_user_split_at_their_height(SpacingType spacingType, bool pickInModel)
        {
            var model = new SplitWallsModel();
            // The stored spacing settings are emptied so that no earlier panel or gap affects this
            // split.
            new HorizontalSplitSettingsBySpacingRepositoryProvider().Save(new List<DalleTor.SplitExtentions.Settings.SplitBySpacingSettings>());
            Wall wall = model.AddWall(20);
            ReferencePlane plane = null;
            model.Run(() =>
            {
                // The model gets levels at 6 and 20, horizontal reference planes at heights 8 and
                // 9, and a vertical plane at x 4. The wall sits on the level at 3 with base offset
                // 0.5 and spans 3.5 to 13.5, so level 20 lies above it.
                Level.Create(model.Doc, 6);
                Level.Create(model.Doc, 20);
                plane = model.Doc.Create.NewReferencePlane(new XYZ(0, 0, 8), new XYZ(5, 0, 8), XYZ.BasisY, null);
                model.Doc.Create.NewReferencePlane(new XYZ(0, 0, 9), new XYZ(5, 0, 9), XYZ.BasisY, null);
                model.Doc.Create.NewReferencePlane(new XYZ(4, 0, 0), new XYZ(4, 5, 0), XYZ.BasisZ, null);
            });
            int shown = 0;
            var spliter = new WallsSpliterHorizontallyBySpacingType(model.DocH)
            {
                ShowPlanesSelection = vm =>
                {
                    shown++;
                    if (pickInModel && shown == 1)
                    {
                        model.UiApp.ActiveUIDocument.Selection.Picks.Enqueue(new List<Reference> { new Reference(plane) });
                        vm.PromptToSelectCommand.Execute(null);
                        return true;
                    }

                    if (!pickInModel)
                        vm.CheckAllCommand.Execute(null);
                    // The chosen item gets an offset of 0.5, so its cut lies 0.5 above it. Level 6
                    // cuts at 6.5, which is 3.5 above the wall's level. The plane at 8 cuts at
                    // 8.5, which is 5.5 above it.
                    vm.AvailableItems.First(i => i.Value.Elevation == (pickInModel ? 8 : 6)).Offset = 0.5;
                    vm.OkCommand.Execute(null);
                    return true;
                },
            };

            var pieces = SplitHorizontally(model, spacingType, spliter, wall);

            // With levels, the pieces are 0.5–3.5 and 3.5–10.5 in offsets; with the picked plane,
            // they are 0.5–5.5 and 5.5–10.5. The plane at 9 lies inside the wall yet makes no cut,
            // so only the picked plane splits.
            double[][] expected = pickInModel
                ? new[] { new[] { 0.5, 5.0 }, new[] { 5.5, 5.0 } }
                : new[] { new[] { 0.5, 3.0 }, new[] { 3.5, 7.0 } };
            Assert.Equal(expected, pieces);
            Assert.Equal(pickInModel ? 2 : 1, shown);
        }

        [Fact]
        public void Split_settings_are_edited_in_their_form_and_kept()
        {
            var model = new SplitWallsModel();
            // OpenSplitSettings shows the form within the call, and the timer's ticks come from
            // that form's message loop. The timer polls until the form is open, then fills it and
            // clicks OK.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<SplitSettingsForm>().FirstOrDefault();
                if (form == null)
                    return;
                // The timer is stopped first so that later ticks do not fill the form again.
                timer.Stop();
                var boxes = form.Controls.OfType<TextBox>().ToList();
                // The boxes are taken in control order as panel length, gap and distance from the
                // ends, all in millimetres; each is stored divided by 304.8.
                boxes[0].Text = "1200";
                boxes[1].Text = "10";
                boxes[2].Text = "250";
                form.Controls.OfType<NumericUpDown>().Single().Value = 4;
                form.ButtonOk.PerformClick();
            };
            timer.Start();

            new SplitManager(model.DocH).OpenSplitSettings();
            timer.Dispose();

            SplitSettings settings = SplitSettings.Load();
            Assert.Equal(1200 / 304.8, settings.PanelLength, 6);
            Assert.Equal(10 / 304.8, settings.Gap, 6);
            Assert.Equal(250 / 304.8, settings.MinimalDistanceFromEnd, 6);
            Assert.Equal(4, settings.NumberOfSplits);
        }
    }
}
