using System.Windows;
using System.Windows.Controls;
using DalleTor.CommonControls.KeyboardExtensions;
using DalleTor.Wpf.Extensions;
using DalleTor.Wpf.Extensions.Editors;
using DalleTor.Wpf.Extensions.ItemsControlDataTemplateSelection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectEditableItemsControl.xaml
    /// </summary>
    public partial class MultiSelectEditableItemsControl : UserControl
    {
        /// <summary>
        /// No logic beyond loading the XAML; behaviour comes from its markup.
        /// </summary>
        public MultiSelectEditableItemsControl()
        {
            InitializeComponent();
        }
    }
}
