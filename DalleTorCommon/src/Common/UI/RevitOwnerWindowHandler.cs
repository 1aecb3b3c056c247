using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;

namespace DalleTor.Common.UI
{
    /// <summary>
    /// Makes Revit's main window the owner of a WPF window, so it stays in front of Revit and
    /// minimises with it.
    /// </summary>
    public static class RevitOwnerWindowHandler
    {
        public static void SetOwner(Window window)
        {
            new WindowInteropHelper(window).Owner = Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}
