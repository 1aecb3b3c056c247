/*
 * A WPF user control with no logic beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for MarkingByParametersView.xaml
    /// </summary>
    public partial class MarkingByParametersView : UserControl
    {
        public MarkingByParametersView()
        {
            // Must run first so the named elements exist before anything touches them.
            InitializeComponent();
        }
    }
}
