/*
 * Code-behind for the new and delete button control; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for NewAndDeleteButtonControl.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControl : UserControl
    {
        public NewAndDeleteButtonControl()
        {
            InitializeComponent();

            
        }
    }
}
