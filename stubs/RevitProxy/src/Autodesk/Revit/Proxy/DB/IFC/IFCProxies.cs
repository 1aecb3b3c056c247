// Stand-in for Revit's internal IFC proxy layer (Autodesk.Revit.Proxy.DB.IFC): only what Module1 calls; a proxy built from a native pointer hands it back, others throw.
using System;

namespace Autodesk.Revit.Proxy.DB.IFC
{
    public unsafe class HostObjectSubcomponentInfoProxy
    {
        public HostObjectSubcomponentInfoProxy(HostObjectSubcomponentInfo* native, bool owns) {}
    }

    public unsafe class IFCAnyHandleProxy
    {
        public IFCAnyHandle* getNativeObjectAsIFCAnyHandle()
        {
            throw new NotSupportedException();
        }
    }

    public unsafe class IFCGeometryInfoProxy
    {
        private readonly IFCAPIGeometryInfo* _native;
        public IFCGeometryInfoProxy(IFCAPIGeometryInfo* native) { _native = native; }

        public IFCAPIGeometryInfo* getNativeObjectAsIFCAPIGeometryInfo()
        {
            return _native;
        }
    }

    public unsafe class IFCProductWrapperProxy
    {
        private readonly IFCAPIProductWrapper* _native;
        public IFCProductWrapperProxy(IFCAPIProductWrapper* native, bool owns) { _native = native; }

        public IFCAPIProductWrapper* getNativeObjectAsIFCAPIProductWrapper()
        {
            return _native;
        }
    }

    public unsafe class IFCTransformSetterProxy
    {
        private readonly IFCAPITmpTrfSetter* _native;
        public IFCTransformSetterProxy(IFCAPITmpTrfSetter* native, bool owns) { _native = native; }

        public IFCAPITmpTrfSetter* getNativeObjectAsIFCAPITmpTrfSetter()
        {
            return _native;
        }
    }

    public class IFCConnectedWallDataProxy
    {
    }

    public unsafe class IFCExtrusionCreationDataProxy
    {
        public IFCExportBodyParams* getNativeObjectAsIFCExportBodyParams()
        {
            throw new NotSupportedException();
        }
    }

    public unsafe class IFCExtrusionDataProxy
    {
        public IFCExtrusionData* getNativeObjectAsIFCExtrusionData()
        {
            throw new NotSupportedException();
        }
    }

    public unsafe class IFCLegacyStairOrRampProxy
    {
        public IFCLegacyStairOrRampProxy(IFCLegacyStairOrRamp* native) {}
    }

    public unsafe class IFCLevelInfoProxy
    {
        private readonly IFCLevelInfo* _native;
        public IFCLevelInfoProxy(IFCLevelInfo* native, bool owns) { _native = native; }

        public IFCLevelInfo* getNativeObjectAsIFCLevelInfo()
        {
            return _native;
        }
    }

    public unsafe class IFCOpeningDataProxy
    {
        public IFCOpeningDataProxy(IFCOpeningData* native, bool owns) {}
    }

    public unsafe class IFCRangeProxy
    {
        public IFCRange* getNativeObjectAsIFCRange()
        {
            throw new NotSupportedException();
        }
    }

    public unsafe class RoofComponentsProxy
    {
        public RoofComponentsProxy(RoofComponents* native, bool owns) {}
    }

    public unsafe class IFCFileProxy
    {
        private readonly IFCFileOwner* _native;
        public IFCFileProxy(IFCFileOwner* native, bool owns) { _native = native; }

        public IFCFileOwner* getNativeObjectAsIFCFileOwner()
        {
            return _native;
        }
    }

    public unsafe class IFCAggregateIteratorProxy
    {
        public IFCAggregateIteratorProxy(IFCAggregateIterator* native) {}
    }

    public static class IExporterIFCBridgeCreator
    {
        public static void create()
        {
            throw new NotSupportedException();
        }
    }
}
