using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The Modify Elements browser: the elements of the allowed categories in the active document,
    /// the ones selected in Revit selected in the grid. The grid's selection goes back to Revit
    /// when the form state is stored, so the command run after the form closes works on it.
    /// </summary>
    public class ElementBrowserModify2 : UserControl
    {
        private List<ElementId> _storedSelection = new List<ElementId>();
        private HashSet<long> _categoryIds = new HashSet<long>();

        public UIApplication uiApp;
        public BidBrowser bidBrowser;

        /// <summary>Lists the elements of all the allowed categories, not only of one.</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Folder of the family library the browser's commands load from.</summary>
        public string BidLibraryLocation { get; set; }

        public ElementBrowserModify2()
        {
            bidBrowser = new BidBrowser { Dock = DockStyle.Fill };
            Controls.Add(bidBrowser);
        }

        /// <summary>
        /// Lists the elements of the categories; without MultiSelect, only those of the first
        /// category of the Revit selection (else the first allowed category that has elements).
        /// </summary>
        public void Fill(UIApplication application, HashSet<long> categoryIds)
        {
            uiApp = application;
            _categoryIds = categoryIds ?? new HashSet<long>();
            Refill();
        }

        /// <summary>
        /// Keeps the selected rows and makes them Revit's selection.
        /// </summary>
        public void StoreFormState()
        {
            _storedSelection = bidBrowser.GetSelectedElements().Select(e => e.Element.Id).ToList();
            uiApp.ActiveUIDocument.Selection.SetElementIds(_storedSelection);
        }

        /// <summary>
        /// Lists the elements again, as they are now, with the stored rows selected.
        /// </summary>
        public void RestoreFormState()
        {
            Show(new HashSet<ElementId>(_storedSelection));
        }

        /// <summary>
        /// Lists the elements again with Revit's selection selected.
        /// </summary>
        public void Refill()
        {
            Show(new HashSet<ElementId>(uiApp.ActiveUIDocument.Selection.GetElementIds()));
        }

        private void Show(HashSet<ElementId> selectedIds)
        {
            Document document = uiApp.ActiveUIDocument.Document;
            List<Element> elements = new FilteredElementCollector(document).WhereElementIsNotElementType()
                .Where(e => e.Category != null && _categoryIds.Contains(e.Category.Id.Value)).ToList();

            if (!MultiSelect)
            {
                long? category = elements.Where(e => selectedIds.Contains(e.Id)).Select(e => (long?)e.Category.Id.Value).FirstOrDefault()
                    ?? elements.Select(e => (long?)e.Category.Id.Value).FirstOrDefault();
                elements = elements.Where(e => e.Category.Id.Value == category).ToList();
            }

            var table = new DataTable();
            table.Columns.Add(BidBrowser.ElementColumn, typeof(ElementInfoCS));
            table.Columns.Add("Id", typeof(long)).ReadOnly = true;
            table.Columns.Add("Name", typeof(string)).ReadOnly = true;
            table.Columns.Add("Category", typeof(string)).ReadOnly = true;

            var selected = new List<ElementInfoCS>();
            foreach (Element element in elements)
            {
                var info = new ElementInfoCS(element, true);
                table.Rows.Add(info, element.Id.Value, element.Name, element.Category.Name);
                if (selectedIds.Contains(element.Id))
                    selected.Add(info);
            }

            bidBrowser.Bind(table, selected);
        }
    }
}
