using System.Windows;

using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    /// <summary>
    /// The configuration choice; it closes with the result its view model gives.
    /// </summary>
    public partial class ConfigurationSelectionWindow : Window
    {
        public ConfigurationSelectionWindow(ConfigurationSelectionMainViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.Close += result => DialogResult = result;
        }
    }
}
