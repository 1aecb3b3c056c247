/*
 * Code-behind for the OK/Cancel selection window; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectOkCancelWindow.xaml
    /// </summary>
    public partial class MultiSelectOkCancelWindow : Window
    {
        public MultiSelectOkCancelWindow()
        {
            InitializeComponent();

        }



    }
}
