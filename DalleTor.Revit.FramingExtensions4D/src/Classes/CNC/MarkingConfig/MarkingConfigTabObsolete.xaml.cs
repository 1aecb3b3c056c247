/*
 * A WPF user control whose constructor does nothing beyond loading the XAML.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for MarkingConfigTabObsolete.xaml
    /// </summary>
    public partial class MarkingConfigTabObsolete : UserControl
    {
        public MarkingConfigTabObsolete()
        {
            // Named markup elements are null until this call builds the tree.
            InitializeComponent();
        }
    }
}
