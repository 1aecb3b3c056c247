using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DalleTor.Wpf.Extensions.ObservableCollections
{
    /// <summary>
    /// Observable collection that also reports property changes of its items, with the item as
    /// sender.
    /// </summary>
    public class ObservableCollectionWithItemChangeEvent<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property of an item in the collection changes.
        /// </summary>
        public event PropertyChangedEventHandler ItemPropertyChanged;

        public ObservableCollectionWithItemChangeEvent()
        {
        }

        public ObservableCollectionWithItemChangeEvent(IEnumerable<T> items) : base(items)
        {
            foreach (T item in this)
            {
                item.PropertyChanged += Item_PropertyChanged;
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (T item in e.OldItems)
                {
                    item.PropertyChanged -= Item_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (T item in e.NewItems)
                {
                    item.PropertyChanged += Item_PropertyChanged;
                }
            }

            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            // Reset carries no old items, so the handlers are removed here.
            foreach (T item in this)
            {
                item.PropertyChanged -= Item_PropertyChanged;
            }

            base.ClearItems();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, e);
        }
    }
}
