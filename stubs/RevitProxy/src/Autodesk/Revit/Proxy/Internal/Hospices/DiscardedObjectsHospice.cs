// Stand-in for Revit's internal Autodesk.Revit.Proxy.Internal.Hospices: only the critical-block handle Module1 fills.
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.Internal.Hospices
{
    public static class DiscardedObjectsHospice
    {
        // Native handle; Module1 stores the critical-section pointer in its first eight bytes.
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct CriticalBlock
        {
        }
    }
}
