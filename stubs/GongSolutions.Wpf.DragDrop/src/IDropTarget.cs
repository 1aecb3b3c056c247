// Stand-in for GongSolutions.Wpf.DragDrop: the drop-handler contract a view model implements to
// take items dragged within a list.
using System.Collections;
using System.Windows;

namespace GongSolutions.Wpf.DragDrop
{
    /// <summary>
    /// What is being dropped and where.
    /// </summary>
    public interface IDropInfo
    {
        object Data { get; }

        IEnumerable TargetCollection { get; }

        int InsertIndex { get; }

        DragDropEffects Effects { get; set; }
    }

    /// <summary>
    /// Decides whether a drop is allowed (DragOver sets Effects) and does it (Drop).
    /// </summary>
    public interface IDropTarget
    {
        void DragOver(IDropInfo dropInfo);

        void Drop(IDropInfo dropInfo);
    }
}
