// Stand-in for Revit's native C++ types (global namespace) that its proxy glue reaches only through pointers: opaque, only what Module1 names.
using System.Runtime.InteropServices;

public struct GNode
{
}

public struct GRep
{
}

public struct HostObj
{
}

public struct HostObjectSubcomponentInfo
{
}

public struct IFCAPIGeometryInfo
{
}

public struct IFCAPIProductWrapper
{
}

public struct IFCAPITmpTrfSetter
{
}

public struct IFCAggregateIterator
{
}

public struct IFCAnyHandle
{
}

public struct IFCConnectedWallData
{
}

public struct IFCExportBodyParams
{
}

public struct IFCExtrusionData
{
}

public struct IFCFamilyInstanceExtrusionExportResults
{
}

public struct IFCFileOwner
{
}

public struct IFCLegacyStairOrRamp
{
}

public struct IFCLevelInfo
{
}

public struct IFCOpeningData
{
}

public struct IFCRange
{
}

public struct RoofComponents
{
}

public struct Plane
{
}

public struct RoofBase
{
}

public struct RoomElem
{
}

public struct SpatialElementBoundaryOptions
{
}

public struct Trf
{
}

public struct VWall
{
}

public struct DBView
{
}

public struct _RTL_CRITICAL_SECTION
{
}

public struct XYZUtils
{
    public struct XYZ
    {
    }
}

public struct IExporterIFCBridgeCreator
{
    public struct IExporterIFCBridgeCreatorConstructor
    {
    }
}

// Module1 reads or writes these eight bytes itself.
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct Int64Wrapper
{
}

// 8-byte slots holding an owning pointer to the native object.
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord004
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord009
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord010
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord011
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord013
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord020
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord024
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord025
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord026
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EightByteRecord079
{
}
