using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels.TreeViewModels
{
    /// <summary>
    /// The dimension configuration editor, shown in its own window.
    /// </summary>
    public class MainTreeViewModel : ViewModelBaseForDetails
    {
        private MainTreeWindow _view;

        public MainTreeViewModel(ConfigurationSelectionViewModel configurationSelectionViewModel)
        {
            ConfigurationSelectionViewModel = configurationSelectionViewModel;
        }

        public ConfigurationSelectionViewModel ConfigurationSelectionViewModel { get; }

        /// <summary>
        /// The editor's window, created on first use.
        /// </summary>
        public object View
        {
            get { return _view ??= new MainTreeWindow(this); }
        }

        public bool? ShowView()
        {
            return ((MainTreeWindow)View).ShowDialog();
        }
    }
}
