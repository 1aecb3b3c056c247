using System;
using System.Globalization;
using System.Windows.Data;

namespace DalleTor.Revit.SmartWalls.UI.ModelessMenu.Converters
{
    /// <summary>
    /// Width of a menu entry from the actual width of the list that holds it: the list's width
    /// less its border, so the entries fill the list without a horizontal scroll bar.
    /// </summary>
    public class ActualWidthCalculate : IValueConverter
    {
        private const double ListBorder = 4;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Math.Max(0, (double)value - ListBorder);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
