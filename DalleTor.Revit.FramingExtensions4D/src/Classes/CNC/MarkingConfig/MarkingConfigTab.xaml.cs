/*
 * Code-behind for a WPF user control that only loads its markup.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for MarkingConfigTab.xaml
    /// </summary>
    public partial class MarkingConfigTab : UserControl
    {
        public MarkingConfigTab()
        {
            // Creates the child elements declared in XAML for this control.
            InitializeComponent();
        }
    }
}
