using System.Collections.ObjectModel;
using DalleTor.Common.Model;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.CommonControls.UI.DisplayModel
{
    /// <summary>
    /// Combo box model: the items offered and the value chosen, which a subclass may keep
    /// elsewhere.
    /// </summary>
    public abstract class ComboBoxVm<T> : BindableBase
    {
        private ObservableCollection<DisplayModel<T>> _availableItems;

        public ObservableCollection<DisplayModel<T>> AvailableItems
        {
            get => _availableItems;
            set => SetProperty(ref _availableItems, value);
        }

        public abstract T CurrentItem { get; set; }
    }
}
