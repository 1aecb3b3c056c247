// Stand-in for the other half of Revit's C++/CLI <Module> class: the native global functions Module1 calls (Revit implements them natively).
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.IFC;

internal unsafe partial class Module1
{
    // Native-to-managed proxy type converters.
    static void jin(GRep* native, ref GeometryElementProxy managed)
    {
        // Every call throws NotSupportedException before writing anything, so the proxy passed by
        // ref is never filled; the converters below behave the same way.
        throw new NotSupportedException();
    }

    static void jis(IFCAnyHandle* native, ref IFCAnyHandleProxy managed)
    {
        throw new NotSupportedException();
    }

    static void jjc(IFCConnectedWallData* native, ref IFCConnectedWallDataProxy managed)
    {
        throw new NotSupportedException();
    }

    static void jje(IFCExportBodyParams* native, ref IFCExtrusionCreationDataProxy managed)
    {
        throw new NotSupportedException();
    }

    static void jjh(IFCExtrusionData* native, ref IFCExtrusionDataProxy managed)
    {
        throw new NotSupportedException();
    }

    // Native destructors.
    static void nfa(IFCAPIProductWrapper* p)
    {
        // Throws NotSupportedException without touching the object behind the pointer, so nothing
        // is released; the destructors below behave the same way.
        throw new NotSupportedException();
    }

    static void ntf(IFCAPITmpTrfSetter* p)
    {
        throw new NotSupportedException();
    }

    static void nfr(IFCFamilyInstanceExtrusionExportResults* p)
    {
        throw new NotSupportedException();
    }

    static void nfs(IFCLegacyStairOrRamp* p)
    {
        throw new NotSupportedException();
    }

    static void nft(HostObjectSubcomponentInfo* p)
    {
        throw new NotSupportedException();
    }

    static void nfu(RoofComponents* p)
    {
        throw new NotSupportedException();
    }

    static void nfv(IFCOpeningData* p)
    {
        throw new NotSupportedException();
    }

    static void nfw(IFCAPIGeometryInfo* p)
    {
        throw new NotSupportedException();
    }

    static void npe(IFCExportBodyParams* p)
    {
        throw new NotSupportedException();
    }

    static void nfx(IFCLevelInfo* p)
    {
        throw new NotSupportedException();
    }

    static void nnn(IFCConnectedWallData* p)
    {
        throw new NotSupportedException();
    }

    // Sized operator delete.
    static void delete(void* p, ulong size)
    {
        // Every call throws NotSupportedException, whatever the size, so the block at the pointer
        // stays allocated.
        throw new NotSupportedException();
    }

    // XYZ component getters and operator[].
    static double nub(XYZUtils.XYZ* p)
    {
        // This getter, the two after it and the indexed accessor all throw NotSupportedException,
        // so they never produce a component value or a pointer into the XYZ.
        throw new NotSupportedException();
    }

    static double nuc(XYZUtils.XYZ* p)
    {
        throw new NotSupportedException();
    }

    static double nud(XYZUtils.XYZ* p)
    {
        throw new NotSupportedException();
    }

    static double* ntp(XYZUtils.XYZ* p, int index)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Win32 call that blocks until the calling thread owns the section, which must already be
    /// initialised. The same thread may enter again, but each entry needs its own
    /// LeaveCriticalSection.
    /// </summary>
    [DllImport("kernel32.dll")] static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs);
    /// <summary>
    /// Releases one level of ownership taken by EnterCriticalSection, and must be called from the
    /// owning thread; other threads keep waiting until every entry is matched.
    /// </summary>
    [DllImport("kernel32.dll")] static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs);
}
