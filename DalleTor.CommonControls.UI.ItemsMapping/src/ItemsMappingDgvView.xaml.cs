/*
 * Code-behind for a WPF user control whose content is defined entirely by its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DalleTor.CommonControls.UI.ItemsMapping
{
    public partial class ItemsMappingDgvView : UserControl
    {
        public ItemsMappingDgvView()
        {
            // Loads and connects the XAML-defined elements; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
