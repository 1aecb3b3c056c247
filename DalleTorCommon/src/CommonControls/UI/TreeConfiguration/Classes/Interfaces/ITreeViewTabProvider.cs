using System.ComponentModel;

namespace DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces
{
    /// <summary>
    /// One tab of a tree node: its key, caption, the inner (2D) and outer (3D) pictures, the
    /// settings object it edits and whether it is shown.
    /// </summary>
    public interface ITreeViewTabProvider : INotifyPropertyChanged
    {
        string TAG { get; set; }

        string DisplayName { get; set; }

        string TabInnerImage { get; set; }

        string TabOutterImage { get; set; }

        object Data { get; set; }

        bool IsVisible { get; set; }
    }
}
