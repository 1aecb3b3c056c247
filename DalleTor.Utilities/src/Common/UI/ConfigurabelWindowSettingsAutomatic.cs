using System.IO;
using System.Windows;
using DalleTor.Utilities.AppDomainUtils;
using DalleTor.Utilities.SerializationUtils;

namespace DalleTor.Common.UI
{
    /// <summary>
    /// Keeps a window's size (and place) in an XML file of the user's "Window Settings" folder:
    /// the stored values are applied at once, and the window's values are written when it closes.
    /// </summary>
    public static class ConfigurabelWindowSettingsAutomatic
    {
        /// <summary>
        /// Size and place of a window as stored.
        /// </summary>
        public class WindowSettings
        {
            public double Width { get; set; }
            public double Height { get; set; }
            public double Left { get; set; }
            public double Top { get; set; }
        }

        /// <summary>
        /// With restorePosition false only the size is restored, and the window keeps its startup
        /// location.
        /// </summary>
        public static void BindWindowSettingsToFile(Window window, string fileName, bool restorePosition = false)
        {
            string path = Path.Combine(GetWindowSettingsFolder(), fileName);

            if (ApplicationData.DeserializeXmlFromPath(typeof(WindowSettings), path) is WindowSettings stored)
            {
                window.Width = stored.Width;
                window.Height = stored.Height;
                if (restorePosition)
                {
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = stored.Left;
                    window.Top = stored.Top;
                }
            }

            window.Closed += (sender, args) => Serializer.SerializeXml(
                new WindowSettings { Width = window.Width, Height = window.Height, Left = window.Left, Top = window.Top },
                path);
        }

        /// <summary>
        /// The folder the framing start-up sets for the component, else "Window Settings" of the
        /// tool's application data folder.
        /// </summary>
        public static string GetWindowSettingsFolder()
        {
            string folder = ConfigAppDomain.GetValue(
                "PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles.Window", "");
            return string.IsNullOrEmpty(folder)
                ? ApplicationData.GetFolderInApplicationDataAndToolFolder("Window Settings")
                : folder;
        }
    }
}
