/*
 * Drives the element browser dialog through its wall joins submenu and checks what the dialog
 * leaves behind. A two-wall model starts with wall A selected in the UI document. The form is set
 * up for walls with the Smart Walls menu controller, and a Shown handler posts the grid steps so
 * they run inside ShowDialog's loop. After the dialog closes, the test checks the grid's first
 * selection, the hidden inherited item, the exit code and dialog result, and that the UI
 * document's selection has become B.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using DalleTor.Global;
using DalleTor.Revit.Extentions.Common.Controls;
using DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers;
using DalleTor.Revit.SmartWalls.UI.Controllers;
using DalleTor.Tests.Utilities;
using Xunit;

namespace DalleTor.Tests.WallJoins
{
    [Collection(UserFolderCollection.Name)]
    public class Modify2MenuControllerTests
    {
        /// <summary>
        /// As Core's ModifyElements shows the browser: walls only, the Smart Walls menu controller.
        /// The user selects wall B in the grid and clicks the item of the Wall Joins submenu; the
        /// form closes with the exit code of the action Core runs, and B becomes the selection
        /// that action works on.
        /// </summary>
        [Theory]
        [InlineData("menuItemDisallowJoins", FormExitCodes.AllDisAllow)]
        [InlineData("menuItemAllowJoins", FormExitCodes.AllAllow)]
        [InlineData("menuItemDisallowWallJoinsAtEnd", FormExitCodes.AllChangeGap)]
        public void WallJoinsItem_ClosesTheBrowserWithTheActionsExitCode(string itemName, FormExitCodes expected)
        {
            var model = new WallJoinsModel();
            Wall a = model.Add(0, 0, 10, 0);
            Wall b = model.Add(10, 0, 10, 8);
            // Wall A is selected before showing, so the grid's first selection, read in the Shown
            // steps, should be A alone.
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { a.Id });

            var modify2 = new MODIFY2_TEST();
            modify2.CategoryIds = new HashSet<long> { (long)BuiltInCategory.OST_Walls };
            modify2.FormController = new Modify2MenuController();
            var controllerMC = new MultiConfigurationController2("BID_MEMC02");
            controllerMC.SortFilterController = new SortFilterController2("BID_MEMC02\\_SFS");
            modify2.FormMultiConfigurationController = controllerMC;
            modify2.DissablePickCategoriesButton(false);

            List<ElementInfoCS> selectedAtShow = null;
            bool inheritedHidden = false;
            // BeginInvoke queues the steps on the dialog's message loop, so they run after Shown
            // has returned and while ShowDialog is still blocking; the final PerformClick closes
            // the form and lets ShowDialog return.
            modify2.Shown += (s, e) => modify2.BeginInvoke((MethodInvoker)(() =>
            {
                BidBrowser grid = modify2.elementBrowser.bidBrowser;
                selectedAtShow = grid.GetSelectedElements();
                // A menu item's Visible reads false while its menu is closed, so the menu is
                // opened first; without that, the hidden-item check would pass whatever the
                // controller does.
                grid.cmGrid.Show(modify2, 10, 10);
                inheritedHidden = !grid.GridContextMenu.Items["menuItemWallJoins"].Visible;
                grid.cmGrid.Close();
                grid.SelectElements(new[] { new ElementInfoCS(b, true) });
                var joins = (ToolStripMenuItem)grid.GridContextMenu.Items["menuItemWallJoinsMain"];
                joins.DropDownItems[itemName].PerformClick();
            }));

            modify2.ShowDialog(model.UiApp, "");

            // The grid starts from the UI document's selection, and the click replaces that
            // selection with B.
            Assert.Equal(new[] { a.Id }, selectedAtShow.Select(x => x.Element.Id));
            Assert.True(inheritedHidden);
            Assert.Equal(expected, modify2.ExitCode);
            Assert.Equal(DialogResult.OK, modify2.DialogResult);
            Assert.False(modify2.Visible);
            Assert.Equal(new[] { b.Id }, model.UiApp.ActiveUIDocument.Selection.GetElementIds());
        }
    }
}
