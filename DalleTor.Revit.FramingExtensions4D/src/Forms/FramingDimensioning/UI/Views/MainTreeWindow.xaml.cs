/*
 * Binds the window to its view model and lets the view model's Close event end the modal dialog
 * with the given result.
 */
using System.Windows;

using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels.TreeViewModels;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    /// <summary>
    /// The dimension configuration editor's window.
    /// </summary>
    public partial class MainTreeWindow : Window
    {
        public MainTreeWindow(MainTreeViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // Setting DialogResult closes a window opened with ShowDialog and becomes its return
            // value.
            viewModel.Close += result => DialogResult = result;
        }
    }
}
