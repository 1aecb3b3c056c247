using Ac.Mui;
using Ac.Products;
using Autodesk.Revit.UI;
using DalleTor.Revit.LicenceServer;

namespace DalleTor.Revit.Extentions.Nlm
{
    /// <summary>
    /// The network licence: a seat of the component taken from the licence server.
    /// </summary>
    public static class Nl
    {
        /// <summary>
        /// False, with a message to the user, when the server gives no seat.
        /// </summary>
        public static bool CheckLicence(Package package, InstalledPackage installedPackage, Component component, string componentId)
        {
            if (package != null && installedPackage != null && component != null
                && LicenceServerClient.Checkout(package.Definition.Id, componentId))
            {
                return true;
            }

            TaskDialog.Show(Localization.GetString("messageLicenceTitle"),
                Localization.GetString("messageNoNetworkLicence"));
            return false;
        }

        /// <summary>
        /// Tells the server the seat is still in use.
        /// </summary>
        public static void ResetTimer(Package package)
        {
            LicenceServerClient.KeepAlive(package.Definition.Id);
        }
    }
}
