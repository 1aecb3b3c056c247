/*
 * Base dialog model with OK and Cancel commands and a row collection that starts empty, never
 * null.
 */
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class MultiSelectModelBase<T>
    {
        public RelayCommand OkCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public MultiSelectItemsWithColumnCaptions<T> Items { get; set; } = new MultiSelectItemsWithColumnCaptions<T>();
    }
}
