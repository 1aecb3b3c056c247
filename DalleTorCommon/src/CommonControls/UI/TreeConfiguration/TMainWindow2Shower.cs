using System.Collections.Generic;
using System.Windows;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;

namespace DalleTor.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// Gives the configuration that a tree window shows.
    /// </summary>
    public interface ITreeConfigManager<out T> where T : TreeWindowVM
    {
        T GetCurentConfigVM();
    }

    /// <summary>
    /// Creates a tree configuration window, once per window identifier: while one with the same
    /// identifier is open, WasAlreadyOpened is set and no window is created.
    /// </summary>
    public class TMainWindow2Shower<T> where T : TreeWindowVM
    {
        private static readonly HashSet<string> OpenWindows = new HashSet<string>();

        /// <param name="windowGuid">Identifies the window</param>
        /// <param name="showConfigurations">Shows the controls added before the tree, where a config manager lists its configurations</param>
        public TMainWindow2Shower(string windowGuid, bool showConfigurations)
        {
            WasAlreadyOpened = windowGuid != null && OpenWindows.Contains(windowGuid);
            if (WasAlreadyOpened)
            {
                return;
            }

            Form = new TreeConfigMainWindow();
            Form.gridForCustomControlsBeforeConfigurations.Visibility = showConfigurations ? Visibility.Visible : Visibility.Collapsed;
            if (windowGuid != null)
            {
                OpenWindows.Add(windowGuid);
                Form.Closed += (sender, args) => OpenWindows.Remove(windowGuid);
            }
        }

        public TreeConfigMainWindow Form { get; }

        public ITreeConfigManager<T> ConfigManager { get; set; }

        public bool WasAlreadyOpened { get; }
    }
}
