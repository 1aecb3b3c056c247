/*
 * Code-behind for the editable items control; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using DalleTor.Wpf.Extensions;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectEditableItemsControl.xaml
    /// </summary>
    public partial class MultiSelectEditableItemsControl : UserControl
    {
        public MultiSelectEditableItemsControl()
        {
            InitializeComponent();
        }
    }
}
