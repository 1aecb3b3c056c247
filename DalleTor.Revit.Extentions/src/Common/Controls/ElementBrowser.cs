using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// Lists elements with the selected parameters as columns. The selected parameters are the
    /// ones last saved with SaveSelectedParameters; a smart walls callback gets the list before
    /// the columns are made, to add or order its own.
    /// </summary>
    public class ElementBrowser : UserControl
    {
        private static string _selectedParametersFileName;

        public BidBrowser bidBrowser;

        /// <summary>Gets the List&lt;ParameterInfo&gt; of the columns before the table is made.</summary>
        public EventHandler _smartWallsCallback;

        /// <summary>The table the grid shows: a row an element.</summary>
        public DataTable _dataTable;

        public ElementBrowser()
        {
            bidBrowser = new BidBrowser { Dock = DockStyle.Fill };
            Controls.Add(bidBrowser);
        }

        /// <summary>
        /// Saves the parameters as the browser's columns, in the user's folder under the name.
        /// </summary>
        public static void SaveSelectedParameters(List<ParameterInfo> parameters, string fileName)
        {
            ApplicationData.SerializeXml(parameters, fileName);
            _selectedParametersFileName = fileName;
        }

        /// <summary>
        /// Makes the table of the elements, only of the selected ones when onlyParticularCategories
        /// is not 0, lets callbackFill complete it and shows it with the selected elements selected.
        /// </summary>
        public void Fill(List<ElementInfoCS> allElements, HashSet<ElementInfoCS> selectedElements, short onlyParticularCategories, EventHandler callbackFill)
        {
            List<ParameterInfo> parameters = null;
            if (_selectedParametersFileName != null)
                parameters = ApplicationData.DeserializeXml(typeof(List<ParameterInfo>), _selectedParametersFileName) as List<ParameterInfo>;
            parameters = parameters ?? new List<ParameterInfo>();
            _smartWallsCallback?.Invoke(parameters, EventArgs.Empty);

            _dataTable = new DataTable();
            _dataTable.Columns.Add(BidBrowser.ElementColumn, typeof(ElementInfoCS));
            _dataTable.Columns.Add("Id", typeof(long)).ReadOnly = true;
            _dataTable.Columns.Add("Name", typeof(string)).ReadOnly = true;
            foreach (ParameterInfo parameter in parameters.Where(p => !string.IsNullOrEmpty(p.Name)))
            {
                if (!_dataTable.Columns.Contains(parameter.Name))
                    _dataTable.Columns.Add(parameter.Name, typeof(object));
            }

            IEnumerable<ElementInfoCS> rows = onlyParticularCategories == 0 ? allElements : allElements.Where(selectedElements.Contains);
            foreach (ElementInfoCS element in rows.Distinct())
            {
                DataRow row = _dataTable.NewRow();
                row[BidBrowser.ElementColumn] = element;
                row["Id"] = element.Element.Id.Value;
                row["Name"] = element.Element.Name;
                foreach (ParameterInfo parameter in parameters.Where(p => !string.IsNullOrEmpty(p.Name)))
                    row[parameter.Name] = (object)element.GetValue(parameter.Name) ?? DBNull.Value;
                _dataTable.Rows.Add(row);
            }

            callbackFill?.Invoke(_dataTable, EventArgs.Empty);
            bidBrowser.Bind(_dataTable, selectedElements);
        }
    }
}
