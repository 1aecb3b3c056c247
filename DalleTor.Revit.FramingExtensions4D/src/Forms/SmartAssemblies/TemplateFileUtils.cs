using System.IO;
using System.Windows.Forms;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>
    /// File choosing for the Smart Assemblies settings.
    /// </summary>
    public static class TemplateFileUtils
    {
        /// <summary>
        /// Lets the user pick a Revit template, starting in the current file's folder; null when
        /// cancelled.
        /// </summary>
        public static string BrowseForFile(string currentPath)
        {
            using (var dialog = new OpenFileDialog { Filter = "Revit templates (*.rte)|*.rte|All files (*.*)|*.*" })
            {
                if (!string.IsNullOrEmpty(currentPath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(currentPath);
                }

                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
