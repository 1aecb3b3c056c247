using System.Collections.ObjectModel;
using System.Windows.Input;
using DalleTor.Common.Model;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// Two lists, the items to choose from and the chosen ones, in their order; the commands move
    /// the item they are given from one list to the other.
    /// </summary>
    public class ListViewItemSelectionViewModel<T>
    {
        public ListViewItemSelectionViewModel()
        {
            SelectCommand = new RelayCommand(item => Move(item as DisplayModel<T>, AvailableItems, SelectedItems));
            UnselectCommand = new RelayCommand(item => Move(item as DisplayModel<T>, SelectedItems, AvailableItems));
        }

        public ObservableCollection<DisplayModel<T>> AvailableItems { get; } = new ObservableCollection<DisplayModel<T>>();

        public ObservableCollection<DisplayModel<T>> SelectedItems { get; } = new ObservableCollection<DisplayModel<T>>();

        public ICommand SelectCommand { get; }

        public ICommand UnselectCommand { get; }

        private static void Move(DisplayModel<T> item, ObservableCollection<DisplayModel<T>> from, ObservableCollection<DisplayModel<T>> to)
        {
            if (item != null && from.Remove(item))
            {
                to.Add(item);
            }
        }
    }
}
