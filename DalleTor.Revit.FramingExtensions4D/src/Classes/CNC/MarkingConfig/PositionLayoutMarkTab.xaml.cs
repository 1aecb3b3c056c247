/*
 * Code-behind for a WPF user control holding no behavior beyond loading XAML.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for PositionLayoutMarkTab.xaml
    /// </summary>
    public partial class PositionLayoutMarkTab : UserControl
    {
        public PositionLayoutMarkTab()
        {
            // Named elements from the markup exist only after this call.
            InitializeComponent();
        }
    }
}
