/*
 * A WPF user control whose code only loads its XAML markup.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Interaction logic for CommonMarkingView.xaml
    /// </summary>
    public partial class CommonMarkingView : UserControl
    {
        public CommonMarkingView()
        {
            // Named markup elements stay null until this call.
            InitializeComponent();
        }
    }
}
