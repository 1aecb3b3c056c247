using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Wpf.Extensions.Base;
using DalleTor.Wpf.Extensions.ObservableCollections;

namespace DalleTor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// One node of the configuration tree: its caption, picture and the tabs shown when it is
    /// selected.
    /// </summary>
    public class TreeViewNodeProvider : BindableBase
    {
        private string _imageResourceName;
        private object _data;
        private bool _isVisible = true;

        public TreeViewNodeProvider(string displayName, ObservableCollectionEx<ITreeViewTabProvider> tabsProvider, string tag)
        {
            DisplayName = displayName;
            TabsProvider = tabsProvider;
            TAG = tag;
        }

        public string DisplayName { get; set; }

        public string TAG { get; set; }

        public ObservableCollectionEx<ITreeViewTabProvider> TabsProvider { get; }

        public string ImageResourceName
        {
            get => _imageResourceName;
            set => SetProperty(ref _imageResourceName, value);
        }

        /// <summary>
        /// Width of the caption next to the picture; NaN sizes it to the text.
        /// </summary>
        public double TextBlockWidth { get; set; } = double.NaN;

        /// <summary>
        /// The settings the node's tabs read to show or hide their parts.
        /// </summary>
        public object VisibilitySettings { get; set; }

        public object Data
        {
            get => _data;
            set => SetProperty(ref _data, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
    }
}
