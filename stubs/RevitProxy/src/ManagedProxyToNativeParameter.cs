// Stand-in for Revit's global ManagedProxyToNativeParameter (the options of a managed-to-native proxy conversion): only what Module1 reads.
using Autodesk.Revit.Proxy.Internal.TypeConversion;

public class ManagedProxyToNativeParameter
{
    public ManagedProxyToNativeOption Option { get; set; }
    public string ArgName { get; set; }
}
