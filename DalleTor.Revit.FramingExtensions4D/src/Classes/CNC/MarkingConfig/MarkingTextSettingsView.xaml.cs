/*
 * Code-behind for a WPF user control with no logic of its own.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for MarkingTextSettingsView.xaml
    /// </summary>
    public partial class MarkingTextSettingsView : UserControl
    {
        public MarkingTextSettingsView()
        {
            // Loads the XAML and builds the child elements it declares.
            InitializeComponent();
        }
    }
}
