/*
 * Adds a wall-joins submenu to the element browser's grid context menu, in front of the inherited
 * replace-door item. Each of the three subitems does no Revit work itself: it sets an exit code on
 * the hosting form, stores the browser state, and closes the form with OK, leaving the chosen
 * action to whoever reads that exit code. InitController must run first, because it caches the
 * browser, application and document, builds the items and hooks the grid menu's Opening event,
 * which hides the inherited wall-joins item each time the menu opens.
 */
using DalleTor.Revit.Extentions.Common.Controls;
using DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers;
using DalleTor.Revit.Extentions.Common.Interfaces;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Windows.Interop;

namespace DalleTor.Revit.SmartWalls.UI.Controllers
{
    public class Modify2MenuController : Modify2CommonCommandsCntroller, IModifyElementsController2
    {
        #region Fields and Properies

        /// <summary>
        /// Gets or sets the element browser
        /// </summary>
        public ElementBrowserModify2 _elementBrowser;

        /// <summary>
        /// Gets or sets the UI application
        /// </summary>
        private UIApplication _uiApp;

        /// <summary>
        /// Gets or sets the current document
        /// </summary>
        private Autodesk.Revit.DB.Document _document;

        /// <summary>
        /// Menu item for: change the wall join gap distance to default
        /// </summary>
        protected ToolStripMenuItem menuItemChangeGapDistanceToDefault;

        /// <summary>
        /// Menu item for: allow wall joins
        /// </summary>
        protected ToolStripMenuItem menuItemAllowJoins;

        /// <summary>
        /// Menu item for: disallow wall joins
        /// </summary>
        protected ToolStripMenuItem menuItemDisallowJoins;

        /// <summary>
        /// Menu item that holds the wall join commands
        /// </summary>
        protected ToolStripMenuItem menuItemWallJoinsMain;

        #endregion Fields and Properies

        #region Methods

        /// <summary>
        /// Initializes the element browser controller
        /// </summary>
        /// <param name="elementBrowser">Elment browser to control</param>
        public void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            // Any exception in setup is swallowed, so a failure partway leaves the controller
            // partly initialized, with no menu items or no Opening handler.
            try
            {
                //Store reference to element browser
                _elementBrowser = elementBrowser;
                //Store reference to UI application
                _uiApp = _elementBrowser.uiApp;
                //Store reference to document
                _document = _elementBrowser.uiApp.ActiveUIDocument.Document;

                // Assigned before base initialization and again inside InitalizeMenuCommands, so
                // that virtual method also sees the menu when called on its own.
                GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;

                //Init common functions
                base.InitController(ref elementBrowser);

                //Initalze buttons
                InitalizeMenuCommands();

                // Subscribed after the items are built, so the handler runs on every later opening
                // of the grid menu.
                elementBrowser.bidBrowser.cmGrid.Opening += cmGrid_Opening;
            }
            catch { }
        }

        /// <summary>
        /// Initalizes the custom menu commands
        /// </summary>
        public virtual void InitalizeMenuCommands()
        {
            GridContextMenu = _elementBrowser.bidBrowser.GridContextMenu;

            #region Joins

            // Each subitem gets a localized caption and a 203 by 22 size matching the submenu
            // parent.
            this.menuItemDisallowJoins = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDisallowJoins.Name = "menuItemDisallowJoins";
            this.menuItemDisallowJoins.Size = new System.Drawing.Size(203, 22);
            this.menuItemDisallowJoins.Text = Ac.Mui.Localization.GetString("commandCustomDisAllow");
            this.menuItemDisallowJoins.Click += new System.EventHandler(this.menuItemDisAllowWallJoinsAtEnd_ClickNEW);

            this.menuItemAllowJoins = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAllowJoins.Name = "menuItemAllowJoins";
            this.menuItemAllowJoins.Size = new System.Drawing.Size(203, 22);
            this.menuItemAllowJoins.Text = Ac.Mui.Localization.GetString("commandCustomAllow");
            this.menuItemAllowJoins.Click += new System.EventHandler(this.menuItemAllowWallJoinsAtEnd_ClickNEW);

            this.menuItemChangeGapDistanceToDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemChangeGapDistanceToDefault.Name = "menuItemDisallowWallJoinsAtEnd";
            this.menuItemChangeGapDistanceToDefault.Size = new System.Drawing.Size(203, 22);
            this.menuItemChangeGapDistanceToDefault.Click += new System.EventHandler(this.menuItemChangeGapDistance_ClickNEW);
            this.menuItemChangeGapDistanceToDefault.Text = Ac.Mui.Localization.GetString("commandChangeGapToDefault");

            // 
            // menuItemWallJoinsMain
            // 
            this.menuItemWallJoinsMain = new System.Windows.Forms.ToolStripMenuItem();
            // The order given here, disallow, allow, then change gap, is the order shown in the
            // dropdown.
            this.menuItemWallJoinsMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.menuItemDisallowJoins,
        this.menuItemAllowJoins,
        this.menuItemChangeGapDistanceToDefault});
            this.menuItemWallJoinsMain.Name = "menuItemWallJoinsMain";
            this.menuItemWallJoinsMain.Size = new System.Drawing.Size(203, 22);
            this.menuItemWallJoinsMain.Text = Ac.Mui.Localization.GetString("menuItemWallJoins");


            // IndexOf returns -1 if the replace-door item is not in the menu, and Insert then
            // throws an ArgumentOutOfRangeException, which the catch in InitController swallows
            // when called from there.
            int index = GridContextMenu.Items.IndexOf(this.menuItemReplaceDoor);

            // Inserting at the found index puts the submenu directly above the replace-door item
            // and pushes that item down by one.
            GridContextMenu.Items.Insert(index, this.menuItemWallJoinsMain);
            #endregion
        }

        #region Misc

        /// <summary>
        /// Runs on each opening rather than once, so the inherited item stays hidden even if
        /// something makes it visible again between openings.
        /// </summary>
        public virtual void cmGrid_Opening(object sender, System.EventArgs e)
        {
            try
            {
                //Hide the inherited wall joins menu item
                if (this.menuItemWallJoins != null)
                {
                    // Hides the inherited wall-joins item so only the submenu built here offers
                    // join commands.
                    this.menuItemWallJoins.Visible = false;
                }
            }
            catch { }
        }
        #endregion Misc


        #region Joins
        private void menuItemDisAllowWallJoinsAtEnd_ClickNEW(object sender, EventArgs e)
        {
            try
            {
                // If the hosting form is not of this type, the cast yields null and the next line
                // throws, which the catch swallows, so the click then has no effect.
                var frm = _elementBrowser.FindForm() as DalleTor.Revit.Extentions.Common.Controls.MODIFY2_TEST;
                // The exit code is the only record of which join command was chosen; the caller
                // reads it after the form closes.
                frm.ExitCode = DalleTor.Global.FormExitCodes.DisallowWallJoinsAtEnd;
                frm.DialogResult = DialogResult.OK;   // indicate handled
                // Browser state is stored before Close so it is captured while the form is still
                // open.
                _elementBrowser.StoreFormState();
                frm.Close();
            }
            catch { }
        }

        /// <summary>
        /// Same sequence as the disallow handler, differing only in the exit code it sets.
        /// </summary>
        private void menuItemAllowWallJoinsAtEnd_ClickNEW(object sender, EventArgs e)
        {
            try
            {
                var frm = _elementBrowser.FindForm() as DalleTor.Revit.Extentions.Common.Controls.MODIFY2_TEST;
                frm.ExitCode = DalleTor.Global.FormExitCodes.AllowWallJoinsAtEnd;
                frm.DialogResult = DialogResult.OK;   // indicate handled
                _elementBrowser.StoreFormState();
                frm.Close();
            }
            catch { }
        }


        /// <summary>
        /// Same sequence again, setting the exit code that requests the default join gap.
        /// </summary>
        private void menuItemChangeGapDistance_ClickNEW(object sender, EventArgs e)
        {
            try
            {
                var frm = _elementBrowser.FindForm() as DalleTor.Revit.Extentions.Common.Controls.MODIFY2_TEST;
                frm.ExitCode = DalleTor.Global.FormExitCodes.ChangeWallJoinsGapToDefault;
                frm.DialogResult = DialogResult.OK;   // indicate handled
                _elementBrowser.StoreFormState();
                frm.Close();
            }
            catch { }
        }



        #endregion Joins
        #endregion Methods
    }
}
