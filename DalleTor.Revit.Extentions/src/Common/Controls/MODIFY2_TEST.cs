using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.UI;
using DalleTor.Global;
using DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers;
using DalleTor.Revit.Extentions.Common.Interfaces;

namespace DalleTor.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The Modify Elements form. It closes with an ExitCode that tells the caller what to do
    /// before it shows the form again (ShowDialog()); with RestoreState the form shows the
    /// elements as they are then, with the rows selected that were selected when it closed.
    /// </summary>
    public class MODIFY2_TEST : Form
    {
        /// <summary>The width the form last closed with; 0 before it was first closed.</summary>
        public static int width;

        public ElementBrowserModify2 elementBrowser;
        public Button buttonOk;
        public Button buttonCancel;
        public Button buttonPickCategories;

        private bool _filled;

        public MODIFY2_TEST()
        {
            Size = new Size(700, 450);
            StartPosition = FormStartPosition.CenterScreen;
            if (width != 0)
                Width = width;

            elementBrowser = new ElementBrowserModify2 { Dock = DockStyle.Fill };

            buttonPickCategories = new Button { Name = "buttonPickCategories", Text = Localization.GetString("buttonPickCategories"), AutoSize = true };
            buttonOk = new Button { Name = "buttonOk", Text = Localization.GetString("globalOK"), AutoSize = true };
            buttonCancel = new Button { Name = "buttonCancel", Text = Localization.GetString("globalCancel"), AutoSize = true };
            buttonPickCategories.Click += (s, e) => CloseWith(FormExitCodes.PickCategories, DialogResult.OK);
            buttonOk.Click += (s, e) => CloseWith(FormExitCodes.OK, DialogResult.OK);
            buttonCancel.Click += (s, e) => { ExitCode = FormExitCodes.OK; DialogResult = DialogResult.Cancel; Close(); };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk, buttonPickCategories });

            Controls.Add(elementBrowser);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
        }

        /// <summary>The categories (BuiltInCategory values) whose elements are listed.</summary>
        public HashSet<long> CategoryIds { get; set; } = new HashSet<long>();

        public string BidLibraryLocation { get; set; }

        /// <summary>Adds the add-in's commands to the browser.</summary>
        public IModifyElementsController2 FormController { get; set; }

        /// <summary>Keeps the grid's columns and sorting between sessions.</summary>
        public MultiConfigurationController2 FormMultiConfigurationController { get; set; }

        public FormExitCodes ExitCode { get; set; } = FormExitCodes.OK;

        public bool RestoreState { get; set; }

        public void DissablePickCategoriesButton(bool enabled)
        {
            buttonPickCategories.Enabled = enabled;
        }

        /// <summary>
        /// Lists the elements of the categories in the application's active document, lets the
        /// form controller add its commands and shows the form; a title that is not empty replaces
        /// the form's text.
        /// </summary>
        public DialogResult ShowDialog(UIApplication uiApp, string title)
        {
            if (!string.IsNullOrEmpty(title))
                Text = title;

            elementBrowser.Fill(uiApp, CategoryIds);
            _filled = true;
            FormController?.InitController(ref elementBrowser);
            return ShowDialog();
        }

        protected override void OnShown(EventArgs e)
        {
            if (!_filled)
            {
                if (RestoreState)
                    elementBrowser.RestoreFormState();
                else
                    elementBrowser.Refill();
            }

            _filled = false;
            FormMultiConfigurationController?.Restore(elementBrowser.bidBrowser.grid);
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            width = Width;
            FormMultiConfigurationController?.Store(elementBrowser.bidBrowser.grid);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Closes with the exit code, the grid's selection made Revit's.
        /// </summary>
        private void CloseWith(FormExitCodes exitCode, DialogResult result)
        {
            ExitCode = exitCode;
            DialogResult = result;
            elementBrowser.StoreFormState();
            Close();
        }
    }
}
