using System.Xml.Serialization;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// Base of the tabs shown for a tree node. The window picks the tab's template by its TAG.
    /// </summary>
    public class TreeViewTabProviderBase : BindableBase, ITreeViewTabProvider
    {
        private string _displayName;
        private string _tabInnerImage;
        private string _tabOutterImage;
        private object _data;
        private bool _isVisible = true;

        /// <summary>
        /// A plain property that raises no change notification, unlike the others, so a change made
        /// after binding is not shown.
        /// </summary>
        public string TAG { get; set; }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        public string TabInnerImage
        {
            get => _tabInnerImage;
            set => SetProperty(ref _tabInnerImage, value);
        }

        public string TabOutterImage
        {
            get => _tabOutterImage;
            set => SetProperty(ref _tabOutterImage, value);
        }

        /// <summary>
        /// Left out of XML serialization, so Data is null after the object is read back.
        /// </summary>
        [XmlIgnore]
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
