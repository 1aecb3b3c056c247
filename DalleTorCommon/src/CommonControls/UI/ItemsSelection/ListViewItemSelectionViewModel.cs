using System.Collections.ObjectModel;
using DalleTor.Common.Model;

namespace DalleTor.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// Two lists, the items to choose from and the chosen ones, in their order.
    /// </summary>
    public class ListViewItemSelectionViewModel<T>
    {
        public ObservableCollection<DisplayModel<T>> AvailableItems { get; } = new ObservableCollection<DisplayModel<T>>();

        public ObservableCollection<DisplayModel<T>> SelectedItems { get; } = new ObservableCollection<DisplayModel<T>>();
    }
}
