/*
 * A WPF user control whose constructor only builds the markup-defined layout.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for PositionLayoutMarkObsoleteView.xaml
    /// </summary>
    public partial class PositionLayoutMarkObsoleteView : UserControl
    {
        public PositionLayoutMarkObsoleteView()
        {
            // Reads the associated markup and assigns fields for its named elements.
            InitializeComponent();
        }
    }
}
