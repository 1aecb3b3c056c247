/*
 * Saves a grid's column widths as a list of name and width pairs in an XML file named after the
 * controller, then hands sorting to the optional sort controller. MODIFY2_TEST calls Restore when
 * it is shown and Store when it closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Keeps the column widths of a browser's grid in the user's folder, under the controller's
    /// name, and its sorting through the sort controller.
    /// </summary>
    public class MultiConfigurationController2
    {
        public MultiConfigurationController2(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public SortFilterController2 SortFilterController { get; set; }

        public void Store(DataGridView grid)
        {
            var widths = new List<ColumnWidth>();
            foreach (DataGridViewColumn column in grid.Columns)
                widths.Add(new ColumnWidth { Column = column.Name, Width = column.Width });
            ApplicationData.SerializeXml(widths, Name + ".xml");
            // Without a sort controller, the sort order is not kept.
            SortFilterController?.Store(grid);
        }

        public void Restore(DataGridView grid)
        {
            // If anything other than a List<ColumnWidth> is read back, the current widths stay as
            // they are.
            if (ApplicationData.DeserializeXml(typeof(List<ColumnWidth>), Name + ".xml") is List<ColumnWidth> widths)
            {
                foreach (ColumnWidth width in widths)
                {
                    // Entries with no name, for a column the grid no longer has, or with a width
                    // of zero or less are skipped, so an old file never indexes a missing column.
                    if (width.Column != null && grid.Columns.Contains(width.Column) && width.Width > 0)
                        grid.Columns[width.Column].Width = width.Width;
                }
            }

            SortFilterController?.Restore(grid);
        }

        public class ColumnWidth
        {
            public string Column { get; set; }

            public int Width { get; set; }
        }
    }
}
