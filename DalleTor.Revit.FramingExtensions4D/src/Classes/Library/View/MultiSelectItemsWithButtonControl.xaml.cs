/*
 * Code-behind for the items-with-button control; it only loads its XAML layout.
 */
using DalleTor.Wpf.Extensions;
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectItemsWithButtonControl.xaml
    /// </summary>
    public partial class MultiSelectItemsWithButtonControl : UserControl
    {
        public MultiSelectItemsWithButtonControl()
        {
            InitializeComponent();
        }
    }
}
