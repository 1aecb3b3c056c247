// Stand-in for Revit's internal Autodesk.Revit.Proxy.Internal.TypeConversion: only the option Module1 compares.
namespace Autodesk.Revit.Proxy.Internal.TypeConversion
{
    public enum ManagedProxyToNativeOption
    {
        NEAccessUsePointerFromManagedNegativeHandshake,
    }
}
