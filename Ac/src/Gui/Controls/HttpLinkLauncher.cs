using System.Diagnostics;

namespace Ac.Gui.Controls
{
    /// <summary>
    /// Opens web addresses in the default browser.
    /// </summary>
    public static class HttpLinkLauncher
    {
        public static void OpenLink(string url)
        {
            Process.Start(url);
        }
    }
}
