/*
 * Checks the interlocking split of wall ends on a fake Revit application. Two walls meeting end to
 * end in line get stepped teeth by the stored configuration, and those teeth can be rebuilt,
 * swapped or have their gaps reset. Ends that meet at an angle or are already interlocked are
 * skipped. Each test stores one configuration, creates and selects walls, runs the manager inside
 * a transaction group and compares each wall's sketch profile as text. The last tests cover the
 * modify dialog's close result and saving and renaming a configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Prism.Events;
using Xunit;

namespace DalleTor.Tests.InterlockSplits
{
    [Collection(UserFolderCollection.Name)]
    public class InterlockSplitTests
    {
        /// <summary>
        /// The settings provider is shared by the helpers and the tests; the constructor deletes
        /// its file so no configuration from an earlier test is read.
        /// </summary>
        private readonly InterlockingSplitSettingsRepositoryProvider _settings = new InterlockingSplitSettingsRepositoryProvider();
        private readonly UIApplication _uiApp = new UIApplication(new Application());
        private readonly Document _doc = new Document();

        public InterlockSplitTests()
        {
            ApplicationData.DeleteFile(InterlockingSplitSettingsRepositoryProvider.FileName);
            // Opening the document makes it the active UI document, whose selection the helpers
            // set.
            _uiApp.OpenDocument(_doc);
        }

        /// <summary>
        /// Stores the configuration that the interlock commands take as the current one.
        /// </summary>
        private void StoreConfiguration(InterlockType type)
        {
            _settings.Save(new List<WallEndInterlockConfiguration>
            {
                new WallEndInterlockConfiguration
                {
                    GUID = Guid.NewGuid(),
                    Name = "Test",
                    InterlockSettings = new EndInterlockSettings { TopToothHeight = 4, TopToothLength = 1, VerticalGap = 0.1, HorizontalGap = 0.2, Type = type }
                }
            });
        }

        /// <summary>
        /// Two 10 ft high walls on level 0, selected; the second one starts at the end of the first.
        /// </summary>
        private void AddWalls(XYZ secondStart, XYZ secondEnd)
        {
            Level level = _doc.AddElement(new Level { Elevation = 0 });
            WallType type = _doc.AddElement(new WallType { Name = "Wall", Width = 0.5 });
            var ids = new List<ElementId>();
            using (var t = new Transaction(_doc, "walls"))
            {
                t.Start();
                // The first wall runs from 0 to 10 along X. The caller places the second, and
                // whether it continues in line decides whether the ends can interlock.
                ids.Add(Wall.Create(_doc, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)), type.Id, level.Id, 10, 0, false, false).Id);
                ids.Add(Wall.Create(_doc, Line.CreateBound(secondStart, secondEnd), type.Id, level.Id, 10, 0, false, false).Id);
                t.Commit();
            }

            _uiApp.ActiveUIDocument.Selection.SetElementIds(ids);
        }

        private void SelectAllWalls()
        {
            // Puts every wall in the document into the selection before a run that works on the
            // selected walls.
            _uiApp.ActiveUIDocument.Selection.SetElementIds(new FilteredElementCollector(_doc).OfClass(typeof(Wall)).ToElementIds());
        }

        /// <summary>
        /// As Core's SplitByInterlockingSettings and UpdateInterlockSplit do.
        /// </summary>
        private Result RunAsCore(Func<WallsInterlockSplitManager, Result> action)
        {
            var doc = new DocumentContainer(_uiApp);
            // The manager and the transactions share one DocumentContainer. The transaction opens
            // inside the group and is committed before it, and both commits are passed whether the
            // action failed.
            var spliter = new WallsInterlockSplitManager(doc);
            doc.StartTransactionGroup("cSplitByInterlockingSettings");
            doc.StartTransaction("cSplitByInterlockingSettings", new SplitWallsFailuresPreprocessor(), null);
            Result result = action(spliter);
            doc.CommitTransaction(result != Result.Succeeded);
            doc.CommitTransactionGroup(result != Result.Succeeded);
            return result;
        }

        /// <summary>
        /// The corners of the wall's elevation profile as "distance along X:elevation", from the
        /// wall that starts at 0 on.
        /// </summary>
        private string[] Profiles()
        {
            // Walls are ordered by the X of their start, so the first string is the wall that
            // starts at 0. Each curve of the first profile loop adds its start point, rounded to 6
            // places to absorb floating error.
            return new FilteredElementCollector(_doc).OfClass(typeof(Wall)).Cast<Wall>()
                .OrderBy(w => ((LocationCurve)w.Location).Curve.GetEndPoint(0).X)
                .Select(w => string.Join(" ", ((Sketch)_doc.GetElement(w.SketchId)).Profile.get_Item(0).Cast<Curve>()
                    .Select(c => Math.Round(c.GetEndPoint(0).X, 6) + ":" + Math.Round(c.GetEndPoint(0).Z, 6))))
                .ToArray();
        }

        /// <summary>
        /// Worked from the stored configuration: the 0.1 gap puts the ends at 10 - 0.05 = 9.95 and
        /// 10 + 0.05 = 10.05. The 4-high tooth puts the step at 10 - 4 = 6, split by 0.2 into 6.1
        /// and 5.9. The tooth is 1 long, so above the step the first wall reaches 10.95 and the
        /// second starts at 11.05.
        /// </summary>
        private static readonly string[] AddedTeeth =
        {
            "0:0 9.95:0 9.95:6.1 10.95:6.1 10.95:10 0:10",
            "10.05:0 20:0 20:10 11.05:10 11.05:5.9 10.05:5.9"
        };

        [Fact]
        public void MeetingEndsOfTwoWallsGetTeethByTheConfiguration()
        {
            // Not Equal: the top tooth is 4 ft high, so the step is at 6 ft.
            StoreConfiguration(InterlockType.Default);
            AddWalls(new XYZ(10, 0, 0), new XYZ(20, 0, 0));

            // The ends meet in line at (10,0,0), so the add succeeds.
            Assert.Equal(Result.Succeeded, RunAsCore(m => m.AddInterlockForWallEnds()));

            Assert.Equal(AddedTeeth, Profiles());
        }

        [Fact]
        public void UpdateMakesTheTeethAgainByTheCurrentConfiguration()
        {
            StoreConfiguration(InterlockType.Default);
            AddWalls(new XYZ(10, 0, 0), new XYZ(20, 0, 0));
            RunAsCore(m => m.AddInterlockForWallEnds());

            // Equal: the step moves to half the height.
            StoreConfiguration(InterlockType.Equal);
            SelectAllWalls();
            Assert.Equal(Result.Succeeded, RunAsCore(m => m.UpdateWallEnd(InterlockUpdateType.Update)));

            Assert.Equal(new[]
            {
                "0:0 9.95:0 9.95:5.1 10.95:5.1 10.95:10 0:10",
                "10.05:0 20:0 20:10 11.05:10 11.05:4.9 10.05:4.9"
            }, Profiles());
        }

        [Fact]
        public void ChangePositionMovesTheTopToothToTheOtherWall()
        {
            StoreConfiguration(InterlockType.Default);
            AddWalls(new XYZ(10, 0, 0), new XYZ(20, 0, 0));
            RunAsCore(m => m.AddInterlockForWallEnds());

            SelectAllWalls();
            // ChangePosition gives the top tooth to the second wall: it reaches back to 9.05 above
            // a step at 6.1, and the first wall stops at 8.95 above 5.9.
            Assert.Equal(Result.Succeeded, RunAsCore(m => m.UpdateWallEnd(InterlockUpdateType.ChangePosition)));

            Assert.Equal(new[]
            {
                "0:0 9.95:0 9.95:5.9 8.95:5.9 8.95:10 0:10",
                "10.05:0 20:0 20:10 9.05:10 9.05:6.1 10.05:6.1"
            }, Profiles());
        }

        [Fact]
        public void ResetGapsTakesTheGapsOfTheDefaultConfiguration()
        {
            StoreConfiguration(InterlockType.Default);
            AddWalls(new XYZ(10, 0, 0), new XYZ(20, 0, 0));
            RunAsCore(m => m.AddInterlockForWallEnds());

            // As Core's ChangeGapDistanceTYPEConfig: no transaction is open.
            new SplitManager(new DocumentContainer(_uiApp)).ChangeGapDistanceToDefault(new FilteredElementCollector(_doc).OfClass(typeof(Wall)).Cast<Wall>().ToList());

            // The expected gaps are read from CreateDefault, so the asserts hold whatever its
            // values are; the step height 6 still comes from the stored 4-high tooth.
            double gap = _settings.CreateDefault().InterlockSettings.VerticalGap;
            double horizontalGap = _settings.CreateDefault().InterlockSettings.HorizontalGap;
            string[] profiles = Profiles();
            Assert.StartsWith("0:0 " + Math.Round(10 - gap / 2, 6) + ":0 ", profiles[0]);
            Assert.EndsWith(" " + Math.Round(10 + gap / 2, 6) + ":" + Math.Round(6 - horizontalGap / 2, 6), profiles[1]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EndsThatMeetAtAnAngleOrAreInterlockedAlreadyAreLeftAsTheyAre(bool interlockedAlready)
        {
            StoreConfiguration(InterlockType.Default);
            if (interlockedAlready)
            {
                AddWalls(new XYZ(10, 0, 0), new XYZ(20, 0, 0));
                RunAsCore(m => m.AddInterlockForWallEnds());
                SelectAllWalls();
            }
            else
            {
                // This second wall turns 90 degrees at the first wall's end, so the two ends meet
                // at an angle.
                AddWalls(new XYZ(10, 0, 0), new XYZ(10, 10, 0));
            }

            // The add is cancelled in both cases.
            Assert.Equal(Result.Cancelled, RunAsCore(m => m.AddInterlockForWallEnds()));

            if (interlockedAlready)
            {
                Assert.Equal(AddedTeeth, Profiles());
            }
            else
            {
                // A wall whose profile has never been edited has no sketch, so an invalid SketchId
                // shows that neither wall was changed.
                Assert.All(new FilteredElementCollector(_doc).OfClass(typeof(Wall)).Cast<Wall>(), w => Assert.Equal(ElementId.InvalidElementId, w.SketchId));
            }
        }

        [Fact]
        public void ModifyDialogConfirmsOnOkOnly()
        {
            var config = new WallEndInterlockConfiguration { InterlockSettings = new EndInterlockSettings() };
            var viewModel = new ModifyWallEndInterlockViewModel(new EventAggregator(), new DocumentContainer(_uiApp), config);
            var results = new List<bool>();
            viewModel.Close += results.Add;
            // Each button raises Close once, with true for OK and false for Cancel, in the order
            // the buttons were pressed.
            viewModel.ViewLoaded();

            viewModel.OkCommand.Execute(null);
            viewModel.CancelCommand.Execute(null);

            Assert.Equal(new[] { true, false }, results);
        }

        [Fact]
        public async Task ConfigurationIsSavedRenamedAndReadBack()
        {
            var eventAggregator = new EventAggregator();
            var repository = _settings.Provide(eventAggregator);
            var viewModel = new WallEndInterlockViewModel(eventAggregator, new DocumentContainer(_uiApp), repository);
            // What the view's ViewLoaded awaits.
            await repository.Init();

            viewModel.WallInterlockSettingWrapper.TopToothHeight = 2;
            // A Type of false is stored as InterlockType.Default, as the last assert shows.
            viewModel.WallInterlockSettingWrapper.Type = false;
            repository.ConfigurationName = "Wide";
            repository.SaveAsCommand.Execute(null);
            viewModel.WallInterlockSettingWrapper.TopToothLength = 3;
            repository.ConfigurationName = "Wider";
            // Rename keeps a single entry, takes the new name and also stores the tooth length set
            // after the save-as. A fresh provider therefore reads one configuration with height 2
            // and length 3.
            repository.RenameCommand.Execute(null);

            WallEndInterlockConfiguration stored = Assert.Single(new InterlockingSplitSettingsRepositoryProvider().Load());
            Assert.Equal("Wider", stored.Name);
            Assert.Equal(new object[] { 2.0, 3.0, InterlockType.Default }, new object[] { stored.InterlockSettings.TopToothHeight, stored.InterlockSettings.TopToothLength, stored.InterlockSettings.Type });
        }
    }
}
