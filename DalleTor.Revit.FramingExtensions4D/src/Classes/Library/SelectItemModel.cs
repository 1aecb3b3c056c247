/*
 * A generic selectable value. IsSelected raises change notification through SetProperty, but Item
 * is a plain property that raises none, so code that changes Item must notify for itself.
 */
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class SelectItemModel<T> : BindableBase
    {
        private T _item;

        public SelectItemModel()
        {
        }

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public T Item
        {
            get => _item;
            set => _item = value;
        }

        public SelectItemModel(T item, bool isSelected)
        {
            IsSelected = isSelected;
            Item = item;
        }
    }
}
