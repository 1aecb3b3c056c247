/*
 * Checks the modeless menu command provider. Each menu lists its commands in order, and each
 * command passes its own name to the core runner. A queued command waits for Revit's Idling event
 * unless its domain has no modeless executor. The static CoreActionRunner is replaced by a list,
 * so calls are recorded instead of running core commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Common.Excecutors.AppDomainBasedStatic;
using DalleTor.CommonControls.Models.Commands;
using DalleTor.Revit.SmartWalls.UI.ModelessMenu.Commands;
using Xunit;

namespace DalleTor.Tests.ModelessMenus
{
    public class ModelessMenuTests
    {
        /// <summary>
        /// Each row names a provider method and the command names it must list, in menu order, with
        /// separators left out.
        /// </summary>
        public static IEnumerable<object[]> Menus()
        {
            yield return new object[]
            {
                nameof(ModelessMenuCommandProvider.GetCommandProvider), new[]
                {
                    "cOpenSplitSettings", "cSplitWallsInHalf", "cSplitWallsByMaximalSpacing", "cSplitWallsFromStart", "cSplitWallsFromEnd",
                    "cSplitWallsFromBoth", "cSplitWallsFromPickedEnd", "cSplitWallsByNumber", "cSplitWallsByMiddle", "cSplitWallsInMiddle",
                    "cSplitWallsByOpenings", "cSplitWallsByOpeningsMiddle", "cSplitWallsInMiddleBetweenOpeningEdges",
                    "cSplitWallsInMiddleBetweenOpeningEdgesAndOpeningsMiddle", "cSplitWallsBySelectedGrids", "cSplitWallsByAllGrids",
                    "cSplitWallsBySelectedReferencePlanes", "cSplitWallsByAllReferencePlanes", "cSplitWallsByCoreFace", "cSplitWallsByCoreCenter",
                    "cSplitWallsByBoundary", "cHorizontalSplitSettings", "cSplitHorizontally", "cSplitWallsByLevel",
                    "cSplitWallsByReferencePlaneHorizontal", "cDoorSplitSettings", "cSplitWallAroundDoorOpening"
                }
            };
            yield return new object[]
            {
                nameof(ModelessMenuCommandProvider.GetInterlockSplitCommandProvider), new[]
                {
                    "cOpenInterlockSplitSettings", "cSplitByInterlockingSettings", "cUpdateInterlockSplit", "cModifyInterlockSplit",
                    "cChangeOrderOfInterlockSplit"
                }
            };
        }

        [Theory]
        [MemberData(nameof(Menus))]
        public void MenuListsItsCommandsAndEachRunsCoreWithItsAction(string providerMethod, string[] actions)
        {
            var ran = new List<string>();
            ModelessMenuCommandProvider.CoreActionRunner = ran.Add;
            // The provider method is found by name and invoked by reflection, so one theory covers
            // both menus.
            var provider = (ActionCommandProvider)typeof(ModelessMenuCommandProvider).GetMethod(providerMethod).Invoke(new ModelessMenuCommandProvider(), null);

            List<ActionCommandItem> commands = provider.Commands.Where(c => c.Name != "--Separator--").ToList();
            Assert.Equal(actions, commands.Select(c => c.Name));
            Assert.All(commands, c => Assert.False(string.IsNullOrEmpty(c.DisplayName)));

            // The callbacks run with a null UI document. Only the names passed to the replaced
            // runner are checked, in the order the commands ran.
            commands.ForEach(c => c.CommandActionCallback(null));
            Assert.Equal(actions, ran);
        }

        /// <summary>
        /// ModelessMenuManager can't load under Mono (its static Fmw is a WPF window), so the test
        /// registers the queue and drains it on Idling as the manager does.
        /// </summary>
        [Fact]
        public void QueuedMenuCommandRunsWhenRevitIsIdle()
        {
            var uiApp = new UIApplication(new Application());
            uiApp.OpenDocument(new Document());
            var ran = new List<string>();
            ModelessMenuCommandProvider.CoreActionRunner = ran.Add;
            var tasks = new Queue<Action>();
            // The executor registered for this domain only enqueues tasks, and the Idling handler
            // drains the whole queue, so a queued task runs on the next Idling.
            TaskExecutor.SetModellesTaskExecutor(tasks.Enqueue, "test-menu-idling");
            uiApp.Idling += (s, e) => { while (tasks.Count > 0) tasks.Dequeue()(); };

            // The menu window's click: the command goes through the executor of its domain.
            ActionCommandItem command = new ModelessMenuCommandProvider().GetInterlockSplitCommandProvider().Commands.First(c => c.Name == "cUpdateInterlockSplit");
            // This domain has a modeless executor, so the task is only queued and nothing runs
            // until Idling is raised.
            TaskExecutor.ExecuteTaskModalOrModless(() => command.CommandActionCallback(uiApp.ActiveUIDocument), "test-menu-idling");
            Assert.Empty(ran);

            uiApp.RaiseIdling();
            Assert.Equal(new[] { "cUpdateInterlockSplit" }, ran);
        }

        [Fact]
        public void CommandOfADomainWithoutModelessExecutorRunsAtOnce()
        {
            bool ran = false;
            // No executor was registered under this domain name, so the task runs before the call
            // returns.
            TaskExecutor.ExecuteTaskModalOrModless(() => ran = true, "test-modal-domain");
            Assert.True(ran);
        }
    }
}
