// Stand-in for the network licence server: it always refuses a seat.
namespace DalleTor.Revit.LicenceServer
{
    public static class LicenceServerClient
    {
        public static bool Checkout(string packageId, string componentId)
        {
            return false;
        }

        public static void KeepAlive(string packageId)
        {
        }
    }
}
