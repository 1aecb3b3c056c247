using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.Extentions.Common.Controls;

namespace DalleTor.Revit.UValue.Forms
{
    /// <summary>
    /// Lists elements with their parameters for editing: the callbacks fill the table and take
    /// the edited rows back. OK hands the table to the callback and closes; Cancel closes.
    /// </summary>
    public class ExportDataForm : Form
    {
        private EventHandler _callback;

        public ElementBrowser elementBrowser2;
        public Button buttonOk;
        public Button buttonCancel;

        public ExportDataForm(UIApplication uiApp)
        {
            Size = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;

            elementBrowser2 = new ElementBrowser { Dock = DockStyle.Fill };
            buttonOk = new Button { Name = "buttonOk", Text = Localization.GetString("globalOK"), AutoSize = true };
            buttonCancel = new Button { Name = "buttonCancel", Text = Localization.GetString("globalCancel"), AutoSize = true };
            buttonOk.Click += new EventHandler(buttonOk_Click);
            buttonCancel.Click += new EventHandler(buttonClose_Click);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk });
            Controls.Add(elementBrowser2);
            Controls.Add(buttons);
        }

        /// <summary>The documents the elements come from.</summary>
        public List<Document> Documents { get; private set; }

        /// <summary>
        /// Shows the elements (only the selected ones when onlyParticularCategories is not 0):
        /// callbackFill gets the table once it is made, callback gets it when OK is clicked.
        /// </summary>
        public DialogResult ShowDialog(UIApplication uiApp, List<Document> documents, List<ElementInfoCS> allElements, HashSet<ElementInfoCS> selectedElements, short onlyParticularCategories, EventHandler callback, EventHandler callbackFill)
        {
            Documents = documents;
            _callback = callback;
            elementBrowser2.Fill(allElements, selectedElements, onlyParticularCategories, callbackFill);
            return ShowDialog();
        }

        public void buttonOk_Click(object sender, EventArgs e)
        {
            elementBrowser2.bidBrowser.grid.EndEdit();
            _callback?.Invoke(elementBrowser2._dataTable, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }

        public void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
