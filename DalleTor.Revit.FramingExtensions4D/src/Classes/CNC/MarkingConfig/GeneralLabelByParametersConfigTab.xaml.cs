/*
 * Code-behind for a WPF user control; its constructor only loads the markup.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for GeneralLabelByParametersConfigTab.xaml
    /// </summary>
    public partial class GeneralLabelByParametersConfigTab : UserControl
    {
        public GeneralLabelByParametersConfigTab()
        {
            // Builds the element tree declared in XAML, which fills the named fields.
            InitializeComponent();
        }
    }
}
