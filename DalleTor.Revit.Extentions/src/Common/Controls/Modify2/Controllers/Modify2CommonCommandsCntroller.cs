using System.Windows.Forms;
using Ac.Mui;

namespace DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Puts the browser's common commands in the grid's context menu: the wall joins item and the
    /// replace door item, which an add-in's controller can hide or insert its items before.
    /// </summary>
    public class Modify2CommonCommandsCntroller
    {
        /// <summary>The context menu of the browser's grid.</summary>
        public ContextMenuStrip GridContextMenu { get; set; }

        protected ToolStripMenuItem menuItemWallJoins;

        protected ToolStripMenuItem menuItemReplaceDoor;

        public void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            if (GridContextMenu == null)
                GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;

            menuItemWallJoins = new ToolStripMenuItem { Name = "menuItemWallJoins", Text = Localization.GetString("menuItemWallJoins") };
            menuItemReplaceDoor = new ToolStripMenuItem { Name = "menuItemReplaceDoor", Text = Localization.GetString("menuItemReplaceDoor") };
            GridContextMenu.Items.Add(menuItemWallJoins);
            GridContextMenu.Items.Add(menuItemReplaceDoor);
        }
    }
}
