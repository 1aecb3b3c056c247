/*
 * Shows a table of elements in a DataGridView under a strip of two buttons, keeping each row's
 * element object in a column the grid never displays. Bind rebuilds the grid columns from the
 * table's column types and sets the data source, then stores the elements to select in _toSelect.
 * The grid's binding-complete event makes rows read-only from their elements and applies that
 * pending selection. RowElement maps a grid row back to its element through the bound DataRowView,
 * and both selection methods rely on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;

namespace DalleTor.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The grid of an element browser: a row an element, its ElementInfoCS in the hidden column
    /// "AGAElementHid", a column for each other shown value; columns of yes/no values show check
    /// boxes. Rows of read-only elements can't be edited.
    /// </summary>
    public class BidBrowser : UserControl
    {
        /// <summary>The hidden column that holds each row's ElementInfoCS.</summary>
        public const string ElementColumn = "AGAElementHid";

        public DataGridView grid;
        public ContextMenuStrip cmGrid;
        public Button btGeneric1;
        public Button buttonConfigureGrouping;

        /// <summary>
        /// Set by Bind and set to null by the first DataBindingComplete after it, so later binding
        /// events leave the user's own selection alone.
        /// </summary>
        private HashSet<ElementInfoCS> _toSelect = new HashSet<ElementInfoCS>();

        public BidBrowser()
        {
            cmGrid = new ContextMenuStrip { Name = "cmGrid" };
            grid = new DataGridView
            {
                Name = "grid",
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                ContextMenuStrip = cmGrid,
            };
            grid.DataBindingComplete += Grid_DataBindingComplete;

            btGeneric1 = new Button { Name = "btGeneric1", Text = Localization.GetString("buttonGeneric1"), AutoSize = true };
            buttonConfigureGrouping = new Button { Name = "buttonConfigureGrouping", Text = Localization.GetString("buttonConfigureGrouping"), AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btGeneric1, buttonConfigureGrouping });

            // The grid is added first so the Top panel is docked before the Fill grid takes the
            // remaining space; in the other order the grid would lie under the buttons.
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        /// <summary>The grid's context menu.</summary>
        public ContextMenuStrip GridContextMenu
        {
            get { return cmGrid; }
        }

        /// <summary>
        /// Shows the table and, once it is bound, selects the rows of the given elements.
        /// </summary>
        public void Bind(DataTable table, IEnumerable<ElementInfoCS> selected)
        {
            _toSelect = new HashSet<ElementInfoCS>(selected ?? Enumerable.Empty<ElementInfoCS>());
            // With AutoGenerateColumns off, the grid shows only the columns added below, so the
            // previous table's columns must go before the new ones are made.
            grid.DataSource = null;
            grid.Columns.Clear();

            foreach (DataColumn column in table.Columns)
            {
                // The element column is skipped, and IsShown keeps only object, string and
                // primitive types; a long Id is shown, but a decimal or DateTime column would not
                // be.
                if (column.ColumnName == ElementColumn || !IsShown(column.DataType))
                    continue;

                // An object-typed parameter column becomes a check box column as soon as any row
                // holds a bool in it.
                bool yesNo = column.DataType == typeof(bool) || table.Rows.Cast<DataRow>().Any(r => r[column] is bool);
                DataGridViewColumn gridColumn = yesNo ? new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.Name = column.ColumnName;
                gridColumn.HeaderText = column.ColumnName;
                gridColumn.DataPropertyName = column.ColumnName;
                gridColumn.ReadOnly = column.ReadOnly;
                grid.Columns.Add(gridColumn);
            }

            grid.DataSource = table;
        }

        /// <summary>The elements of the selected rows.</summary>
        public List<ElementInfoCS> GetSelectedElements()
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(RowElement).Where(e => e != null).ToList();
        }

        /// <summary>Selects the rows of the given elements only.</summary>
        public void SelectElements(IEnumerable<ElementInfoCS> elements)
        {
            var set = new HashSet<ElementInfoCS>(elements);
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = set.Contains(RowElement(row));
        }

        private static ElementInfoCS RowElement(DataGridViewRow row)
        {
            // Null when the row is not bound to a DataRowView or its element cell holds no
            // ElementInfoCS, such as DBNull.
            return (row.DataBoundItem as DataRowView)?.Row[ElementColumn] as ElementInfoCS;
        }

        private static bool IsShown(Type type)
        {
            return type == typeof(object) || type == typeof(string) || type.IsPrimitive;
        }

        private void Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in grid.Rows)
                row.ReadOnly = RowElement(row)?.ReadOnly == true;
            if (_toSelect != null)
                SelectElements(_toSelect);
            _toSelect = null;
        }
    }
}
