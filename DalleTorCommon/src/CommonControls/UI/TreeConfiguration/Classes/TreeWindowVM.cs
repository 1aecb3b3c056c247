using DalleTor.Wpf.Extensions.Base;
using DalleTor.Wpf.Extensions.ObservableCollections;

namespace DalleTor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// Model of a tree configuration window: the nodes of its tree, in the order shown.
    /// </summary>
    public class TreeWindowVM : BindableBase
    {
        private ObservableCollectionEx<TreeViewNodeProvider> _treeNodes = new ObservableCollectionEx<TreeViewNodeProvider>();

        public ObservableCollectionEx<TreeViewNodeProvider> TreeNodes
        {
            get => _treeNodes;
            set => SetProperty(ref _treeNodes, value);
        }
    }
}
