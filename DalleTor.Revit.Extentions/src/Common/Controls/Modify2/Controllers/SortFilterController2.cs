/*
 * Saves the grid's sorted column name and direction to an XML file named after the controller, and
 * reapplies them with DataGridView.Sort on restore.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Keeps the sorting of a browser's grid in the user's folder, under the controller's name.
    /// </summary>
    public class SortFilterController2
    {
        public SortFilterController2(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public void Store(DataGridView grid)
        {
            // An unsorted grid stores a null Column, so a later Restore does nothing. Any order
            // other than Descending is stored as ascending.
            var settings = new SortSettings
            {
                Column = grid.SortedColumn?.Name,
                Descending = grid.SortOrder == SortOrder.Descending,
            };
            ApplicationData.SerializeXml(settings, Name + ".xml");
        }

        public void Restore(DataGridView grid)
        {
            var settings = ApplicationData.DeserializeXml(typeof(SortSettings), Name + ".xml") as SortSettings;
            // Returns without sorting when nothing was read, no column was saved, the column is
            // gone, or the grid is not data-bound.
            if (settings?.Column == null || !grid.Columns.Contains(settings.Column) || grid.DataSource == null)
                return;

            grid.Sort(grid.Columns[settings.Column], settings.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }

        public class SortSettings
        {
            public string Column { get; set; }

            public bool Descending { get; set; }
        }
    }
}
