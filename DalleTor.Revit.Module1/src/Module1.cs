#pragma warning disable  3021

using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Autodesk.Revit.Proxy.Internal.TypeConversion;
using Autodesk.Revit.Proxy.Internal.Hospices;
using Autodesk.Revit.Proxy.Exceptions;

internal partial class Module1
{
    /// <summary>
    /// Writes the node behind a geometry proxy into *nativeObj. A null proxy has three outcomes.
    /// With no convParam, nothing is written and *nativeObj keeps its old contents. With the
    /// NEAccessUsePointerFromManagedNegativeHandshake option, a null pointer is written. With any
    /// other option, an ArgumentNullExceptionProxy is thrown. The pointer writers that follow
    /// repeat this three-way rule and differ only in the proxy type and the getNativeObjectAs…
    /// accessor they call.
    /// </summary>
    internal static unsafe void WriteGeometryObjectNative(global::Autodesk.Revit.Proxy.DB.GeometryObjectProxy managedObj, GNode** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            // A null convParam gives the caller no way to say how null should be handled, so the
            // method falls through and writes nothing. Callers that pass no parameter must
            // therefore initialise *nativeObj themselves.
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (GNode*)0;
                    return;
                }
                // The exception carries convParam.ArgName and convParam.ToString(), which names
                // the offending argument. convParam is known to be non-null at this point, so
                // neither access can itself fail.
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Foundation\GeomUtilAPI\inc\APIGNodeProxyTypeConverter.h", 99, "APIGNodeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsConstGNode();
        }
    }

    /// <summary>
    /// Builds the proxy through jin and then marks it read-only. A proxy returned from here
    /// therefore cannot be changed through the API object's read-only checks.
    /// </summary>
    internal static unsafe void ReadGeometryElementReadOnly(global::GRep* nativeObj, ref global::Autodesk.Revit.Proxy.DB.GeometryElementProxy managedObj)
    {
        jin(nativeObj, ref managedObj);
        // The guard keeps SetReadOnlyInternal from being called when managedObj comes back null;
        // in that case null is passed back unchanged. The cast reaches the method through the
        // APIObjectProxy base type.
        if (managedObj != null)
        {
            ((global::Autodesk.Revit.Proxy.DB.APIObjectProxy)managedObj).SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Geometry-element writer. The pointer comes from getNativeObjectAsConstGRep, and a null proxy
    /// follows the three-way rule described for WriteGeometryObjectNative.
    /// </summary>
    internal static unsafe void WriteGeometryElementNative(global::Autodesk.Revit.Proxy.DB.GeometryElementProxy managedObj, GRep** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (GRep*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Foundation\GeomUtilAPI\inc\APIGRepProxyTypeConverter.h", 99, "APIGRepProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsConstGRep();
        }
    }

    /// <summary>
    /// Runs nfa on the wrapper first, then frees its 80-byte block only when bit 0 of flags is set.
    /// For example, flags 1 or 3 free the block, while flags 0 or 2 leave the memory allocated
    /// after nfa has run.
    /// </summary>
    internal static unsafe void* DeleteIfcProductWrapper(global::IFCAPIProductWrapper* h, UInt32 flags)
    {
        nfa(h);
        // Only the lowest bit is tested, so every other bit of flags has no effect on this method.
        if ((flags & 1) != 0)
        {
            delete(h, 80UL);
        }
        // h is returned unchanged even after the block has been freed. After a freeing call, the
        // result is an address only and must not be read as an object.
        return h;
    }

    /// <summary>
    /// Takes the pointer held in the first eight bytes of the record. A null pointer yields a null
    /// proxy and leaves the record untouched. Otherwise the slot is zeroed before the proxy is
    /// built, so the record no longer refers to the object. A second read of the same record then
    /// finds zero and returns null instead of a second proxy over the same object.
    /// </summary>
    internal static unsafe void ReadHostObjectSubcomponentInfo(EightByteRecord004* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.HostObjectSubcomponentInfoProxy managedObj)
    {
        global::HostObjectSubcomponentInfo* nativePtr = *(global::HostObjectSubcomponentInfo**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            // True is passed as the proxy's second argument here. The bare-pointer overloads of
            // ReadIfcLevelInfo and ReadIfcFile pass false and do not clear anything.
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.HostObjectSubcomponentInfoProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Host-object writer. A non-null proxy supplies its pointer through getNativeObjectAsHostObj,
    /// and that result is written as is, with no null check. A null proxy follows the three-way
    /// rule.
    /// </summary>
    internal static unsafe void WriteHostObjectNative(global::Autodesk.Revit.Proxy.DB.HostObjectProxy managedObj, HostObj** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (HostObj*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\HostObj\HostObjDBAPI\inc\APIHostObjProxyTypeConverter.h", 79, "APIHostObjProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsHostObj();
        }
    }

    /// <summary>
    /// Delegates entirely to jis; this method itself performs no null test on nativeObj.
    /// </summary>
    internal static unsafe void ReadIfcAnyHandle(global::IFCAnyHandle* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCAnyHandleProxy managedObj)
    {
        jis(nativeObj, ref managedObj);
    }

    /// <summary>
    /// IFC-handle writer. The value written is whatever getNativeObjectAsIFCAnyHandle returns. The
    /// null-proxy outcomes match the other pointer writers.
    /// </summary>
    internal static unsafe void WriteIfcAnyHandleNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCAnyHandleProxy managedObj, IFCAnyHandle** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCAnyHandle*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCAnyHandleProxyTypeConverter.h", 83, "APIIFCAnyHandleProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCAnyHandle();
        }
    }

    /// <summary>
    /// Uses the same take-and-clear read as ReadHostObjectSubcomponentInfo. The difference is that
    /// the IFCGeometryInfoProxy constructor receives only the pointer, with no second argument.
    /// </summary>
    internal static unsafe void ReadIfcGeometryInfo(EightByteRecord009* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCGeometryInfoProxy managedObj)
    {
        global::IFCAPIGeometryInfo* nativePtr = *(global::IFCAPIGeometryInfo**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCGeometryInfoProxy(nativePtr);
            return;
        }
    }

    /// <summary>
    /// Geometry-info writer. The pointer comes from getNativeObjectAsIFCAPIGeometryInfo; a null
    /// proxy either writes null, writes nothing, or throws, depending on convParam.
    /// </summary>
    internal static unsafe void WriteIfcGeometryInfoNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCGeometryInfoProxy managedObj, IFCAPIGeometryInfo** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCAPIGeometryInfo*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCAPIGeometryInfoProxyTypeConverter.h", 83, "APIIFCAPIGeometryInfoProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCAPIGeometryInfo();
        }
    }

    /// <summary>
    /// Product-wrapper read. The record slot is zeroed and true is passed, so after a successful
    /// read the record holds zero.
    /// </summary>
    internal static unsafe void ReadIfcProductWrapper(EightByteRecord010* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCProductWrapperProxy managedObj)
    {
        global::IFCAPIProductWrapper* nativePtr = *(global::IFCAPIProductWrapper**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCProductWrapperProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Product-wrapper writer. It maps an IFCProductWrapperProxy back to the IFCAPIProductWrapper
    /// pointer that the proxy holds.
    /// </summary>
    internal static unsafe void WriteIfcProductWrapperNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCProductWrapperProxy managedObj, IFCAPIProductWrapper** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCAPIProductWrapper*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCAPIProductWrapperProxyTypeConverter.h", 75, "APIIFCAPIProductWrapperProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCAPIProductWrapper();
        }
    }

    /// <summary>
    /// Transform-setter read. It follows the take-and-clear pattern and passes true, the same as
    /// the product-wrapper read.
    /// </summary>
    internal static unsafe void ReadIfcTransformSetter(EightByteRecord011* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCTransformSetterProxy managedObj)
    {
        global::IFCAPITmpTrfSetter* nativePtr = *(global::IFCAPITmpTrfSetter**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCTransformSetterProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Transform-setter writer. The pointer comes from getNativeObjectAsIFCAPITmpTrfSetter.
    /// </summary>
    internal static unsafe void WriteIfcTransformSetterNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCTransformSetterProxy managedObj, IFCAPITmpTrfSetter** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCAPITmpTrfSetter*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCAPITmpTrfSetterProxyTypeConverter.h", 75, "APIIFCAPITmpTrfSetterProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCAPITmpTrfSetter();
        }
    }

    /// <summary>
    /// Delegates to jjc. There is no record to clear, because nativeObj points straight at the
    /// data.
    /// </summary>
    internal static unsafe void ReadIfcConnectedWallData(global::IFCConnectedWallData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCConnectedWallDataProxy managedObj)
    {
        jjc(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Delegates to jje. The native type is IFCExportBodyParams while the proxy is an
    /// extrusion-creation-data proxy; the writer below maps the same pair in the other direction.
    /// </summary>
    internal static unsafe void ReadIfcExtrusionCreationData(global::IFCExportBodyParams* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCExtrusionCreationDataProxy managedObj)
    {
        jje(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Writes the IFCExportBodyParams pointer held by an extrusion-creation-data proxy, using
    /// getNativeObjectAsIFCExportBodyParams.
    /// </summary>
    internal static unsafe void WriteIfcExtrusionCreationDataNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCExtrusionCreationDataProxy managedObj, IFCExportBodyParams** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCExportBodyParams*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCExportBodyParamsProxyTypeConverter.h", 83, "APIIFCExportBodyParamsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCExportBodyParams();
        }
    }

    /// <summary>
    /// Delegates to jjh; nativeObj is passed through without change.
    /// </summary>
    internal static unsafe void ReadIfcExtrusionData(global::IFCExtrusionData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCExtrusionDataProxy managedObj)
    {
        jjh(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Extrusion-data writer. A non-null proxy supplies its pointer through
    /// getNativeObjectAsIFCExtrusionData.
    /// </summary>
    internal static unsafe void WriteIfcExtrusionDataNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCExtrusionDataProxy managedObj, IFCExtrusionData** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCExtrusionData*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCExtrusionDataProxyTypeConverter.h", 83, "APIIFCExtrusionDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCExtrusionData();
        }
    }

    /// <summary>
    /// Take-and-clear read for stairs or ramps. Like the geometry-info read, the constructor takes
    /// only the pointer.
    /// </summary>
    internal static unsafe void ReadIfcLegacyStairOrRamp(EightByteRecord024* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCLegacyStairOrRampProxy managedObj)
    {
        global::IFCLegacyStairOrRamp* nativePtr = *(global::IFCLegacyStairOrRamp**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCLegacyStairOrRampProxy(nativePtr);
            return;
        }
    }

    /// <summary>
    /// Record form of the level-info read. It clears the record slot before wrapping and passes
    /// true.
    /// </summary>
    internal static unsafe void ReadIfcLevelInfo(EightByteRecord025* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCLevelInfoProxy managedObj)
    {
        global::IFCLevelInfo* nativePtr = *(global::IFCLevelInfo**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCLevelInfoProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Bare-pointer overload. It wraps nativeObj without modifying it and passes false, whereas the
    /// record form clears its slot and passes true. A null pointer gives a null proxy.
    /// </summary>
    internal static unsafe void ReadIfcLevelInfo(IFCLevelInfo* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCLevelInfoProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCLevelInfoProxy(nativeObj, false);
            return;
        }
    }

    /// <summary>
    /// Level-info writer. It writes the result of getNativeObjectAsIFCLevelInfo, or applies the
    /// null-proxy rule.
    /// </summary>
    internal static unsafe void WriteIfcLevelInfoNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCLevelInfoProxy managedObj, IFCLevelInfo** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCLevelInfo*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCLevelInfoProxyTypeConverter.h", 75, "APIIFCLevelInfoProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCLevelInfo();
        }
    }

    /// <summary>
    /// Opening-data read. It zeroes the record slot and passes true to the proxy.
    /// </summary>
    internal static unsafe void ReadIfcOpeningData(EightByteRecord026* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCOpeningDataProxy managedObj)
    {
        global::IFCOpeningData* nativePtr = *(global::IFCOpeningData**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCOpeningDataProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Range writer. There is no matching reader in this file, only this managed-to-native
    /// direction.
    /// </summary>
    internal static unsafe void WriteIfcRangeNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCRangeProxy managedObj, IFCRange** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCRange*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCRangeProxyTypeConverter.h", 83, "APIIFCRangeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCRange();
        }
    }

    /// <summary>
    /// Plane writer. The pointer is taken from getNativeObjectAsPlane.
    /// </summary>
    internal static unsafe void WritePlaneNative(global::Autodesk.Revit.Proxy.DB.PlaneProxy managedObj, Plane** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (Plane*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Foundation\GeomUtilAPI\inc\APIPlaneProxyTypeConverter.h", 73, "APIPlaneProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsPlane();
        }
    }

    /// <summary>
    /// Roof writer. A RoofBaseProxy maps to a RoofBase pointer.
    /// </summary>
    internal static unsafe void WriteRoofBaseNative(global::Autodesk.Revit.Proxy.DB.RoofBaseProxy managedObj, RoofBase** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (RoofBase*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\HostObj\HostObjDBAPI\inc\APIRoofBaseProxyTypeConverter.h", 79, "APIRoofBaseProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsRoofBase();
        }
    }

    /// <summary>
    /// Roof-components read. It follows the take-and-clear pattern and passes true.
    /// </summary>
    internal static unsafe void ReadRoofComponents(EightByteRecord079* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.RoofComponentsProxy managedObj)
    {
        global::RoofComponents* nativePtr = *(global::RoofComponents**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.RoofComponentsProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Accepts any SpatialElementProxy but asks it for a RoomElem pointer through
    /// getNativeObjectAsRoomElem, so the native type is fixed regardless of which spatial proxy is
    /// passed.
    /// </summary>
    internal static unsafe void WriteRoomElemNative(global::Autodesk.Revit.Proxy.DB.SpatialElementProxy managedObj, RoomElem** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (RoomElem*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\RoomAreaPlan\RoomAreaPlanDBAPI\inc\APIRoomElemProxyTypeConverter.h", 79, "APIRoomElemProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsRoomElem();
        }
    }

    /// <summary>
    /// Boundary-options writer. It writes the pointer from
    /// getNativeObjectAsSpatialElementBoundaryOptions or applies the null-proxy rule.
    /// </summary>
    internal static unsafe void WriteSpatialElementBoundaryOptionsNative(global::Autodesk.Revit.Proxy.DB.SpatialElementBoundaryOptionsProxy managedObj, SpatialElementBoundaryOptions** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (SpatialElementBoundaryOptions*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\RoomAreaPlan\RoomAreaPlanDBAPI\inc\APISpatialElementBoundaryOptionsProxyTypeConverter.h", 70, "APISpatialElementBoundaryOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsSpatialElementBoundaryOptions();
        }
    }

    /// <summary>
    /// Transform writer. A TransformProxy maps to a Trf pointer.
    /// </summary>
    internal static unsafe void WriteTransformNative(global::Autodesk.Revit.Proxy.DB.TransformProxy managedObj, Trf** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (Trf*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Foundation\UtilityAPI\inc\APITrfProxyTypeConverter.h", 70, "APITrfProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsTrf();
        }
    }

    /// <summary>
    /// Wall writer. A WallProxy maps to a VWall pointer through getNativeObjectAsVWall.
    /// </summary>
    internal static unsafe void WriteVWallNative(global::Autodesk.Revit.Proxy.DB.WallProxy managedObj, VWall** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (VWall*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\HostObj\HostObjDBAPI\inc\APIVWallProxyTypeConverter.h", 79, "APIVWallProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsVWall();
        }
    }

    /// <summary>
    /// Always creates a new XYZProxy from the three values that nub, nuc and nud return for
    /// nativeObj. There is no null branch, so this method never leaves managedObj null.
    /// </summary>
    internal static unsafe void ReadXyz(XYZUtils.XYZ* nativeObj, ref global::Autodesk.Revit.Proxy.DB.XYZProxy managedObj)
    {
        managedObj = new global::Autodesk.Revit.Proxy.DB.XYZProxy(nub(nativeObj), nuc(nativeObj), nud(nativeObj));
    }

    /// <summary>
    /// Copies the coordinates by value into an existing native XYZ instead of writing a pointer.
    /// For example, a proxy of (1, 2, 3) stores 1, 2 and 3 through ntp at indices 0, 1 and 2. For a
    /// null proxy, nothing is written when convParam is null or carries the negative-handshake
    /// option, so the target keeps its previous coordinates.
    /// </summary>
    internal static unsafe void WriteXyzNative(global::Autodesk.Revit.Proxy.DB.XYZProxy managedObj, XYZUtils.XYZ* nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            // Unlike the pointer writers, there is no pointer to null out here. The
            // negative-handshake case therefore simply skips writing, as does a missing convParam.
            if (convParam != null && convParam.Option != ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
            {
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Foundation\UtilityAPI\Source\APIXYZProxyTypeConverter.h", 44, "APIXYZProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *ntp(nativeObj, 0) = managedObj.X;
            *ntp(nativeObj, 1) = managedObj.Y;
            *ntp(nativeObj, 2) = managedObj.Z;
        }
    }

    /// <summary>
    /// Stores the critical-section pointer in the first eight bytes of the block before entering,
    /// so that LeaveCriticalBlock can find the same section later. The block is returned so the
    /// call can be chained.
    /// </summary>
    internal static unsafe DiscardedObjectsHospice.CriticalBlock* EnterCriticalBlock(DiscardedObjectsHospice.CriticalBlock* h, _RTL_CRITICAL_SECTION* cs)
    {
        *(long*)h = (long)cs;
        // EnterCriticalSection waits until the calling thread owns the section. The owning thread
        // may enter again, but each entry needs its own leave.
        EnterCriticalSection(cs);
        return h;
    }

    /// <summary>
    /// Precondition: h must have gone through EnterCriticalBlock, because the section pointer is
    /// read back from its first eight bytes. The calling thread must also own that section.
    /// </summary>
    internal static unsafe void LeaveCriticalBlock(DiscardedObjectsHospice.CriticalBlock* h)
    {
        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)h);
    }

    /// <summary>
    /// Accepts any pointer and does nothing, leaving the memory behind value exactly as it was.
    /// </summary>
    internal static unsafe void NoOpVoidRelease(void* value)
    {
    }

    /// <summary>
    /// Returns the first eight bytes of the wrapper, read as a signed 64-bit integer.
    /// </summary>
    internal static unsafe Int64 ReadInt64Wrapper(Int64Wrapper* h)
    {
        return *(long*)h;
    }

    /// <summary>
    /// Runs ntf, then frees the 32-byte block only when bit 0 of flags is set. For example, flags 1
    /// frees the block and flags 0 does not; h is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteIfcTransformSetter(IFCAPITmpTrfSetter* h, UInt32 flags)
    {
        ntf(h);
        if ((flags & 1) != 0)
        {
            delete(h, 32UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nfr, then frees 48 bytes when the low bit of flags is set; otherwise only nfr runs and
    /// the memory stays allocated.
    /// </summary>
    internal static unsafe void* DeleteIfcFamilyInstanceExtrusionExportResults(IFCFamilyInstanceExtrusionExportResults* h, UInt32 flags)
    {
        nfr(h);
        if ((flags & 1) != 0)
        {
            delete(h, 48UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nfs, then frees 80 bytes when the low bit of flags is set. h is returned whether or not
    /// the block was freed.
    /// </summary>
    internal static unsafe void* DeleteIfcLegacyStairOrRamp(IFCLegacyStairOrRamp* h, UInt32 flags)
    {
        nfs(h);
        if ((flags & 1) != 0)
        {
            delete(h, 80UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nft, then frees 176 bytes when the low bit of flags is set. This is the largest block
    /// among these teardown methods.
    /// </summary>
    internal static unsafe void* DeleteHostObjectSubcomponentInfo(HostObjectSubcomponentInfo* h, UInt32 flags)
    {
        nft(h);
        if ((flags & 1) != 0)
        {
            delete(h, 176UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nfu, then frees 64 bytes when the low bit of flags is set.
    /// </summary>
    internal static unsafe void* DeleteRoofComponents(RoofComponents* h, UInt32 flags)
    {
        nfu(h);
        if ((flags & 1) != 0)
        {
            delete(h, 64UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nfv, then frees 40 bytes when the low bit of flags is set.
    /// </summary>
    internal static unsafe void* DeleteIfcOpeningData(IFCOpeningData* h, UInt32 flags)
    {
        nfv(h);
        if ((flags & 1) != 0)
        {
            delete(h, 40UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nfw, then frees 96 bytes when the low bit of flags is set.
    /// </summary>
    internal static unsafe void* DeleteIfcGeometryInfo(IFCAPIGeometryInfo* h, UInt32 flags)
    {
        nfw(h);
        if ((flags & 1) != 0)
        {
            delete(h, 96UL);
        }
        return h;
    }



    /// <summary>
    /// Writes the packed colour from getAColor into the 32-bit slot. Null handling differs from the
    /// pointer writers. A null proxy with a null convParam throws instead of writing nothing, and
    /// the ?. operators keep that throw from failing on the null parameter. Only the
    /// negative-handshake option lets a null proxy through, and in that case the slot is left
    /// unchanged.
    /// </summary>
    internal static unsafe void WriteColorNative(global::Autodesk.Revit.Proxy.DB.ColorProxy managedObj, uint* nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null || convParam.Option != ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
            {
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Foundation\UtilityAPI\Source\APIAColorProxyTypeConverter.h", 40, "APIAColorProxyTypeConverter::ManagedToNative"), convParam?.ArgName, convParam?.ToString());
            }
        }
        else
        {
            *(int*)nativeObj = (int)managedObj.getAColor();
        }
    }

    /// <summary>
    /// Record form of the IFC file read. It zeroes the slot, wraps the IFCFileOwner pointer and
    /// passes true.
    /// </summary>
    internal static unsafe void ReadIfcFile(EightByteRecord020* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCFileProxy managedObj)
    {
        global::IFCFileOwner* nativePtr = *(global::IFCFileOwner**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCFileProxy(nativePtr, true);
            return;
        }
    }

    /// <summary>
    /// Bare-pointer overload. It leaves nativeObj untouched and passes false; a null pointer gives
    /// a null proxy.
    /// </summary>
    internal static unsafe void ReadIfcFile(IFCFileOwner* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCFileProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCFileProxy(nativeObj, false);
            return;
        }
    }

    /// <summary>
    /// IFC file writer. An IFCFileProxy maps back to its IFCFileOwner pointer through
    /// getNativeObjectAsIFCFileOwner.
    /// </summary>
    internal static unsafe void WriteIfcFileOwnerNative(global::Autodesk.Revit.Proxy.DB.IFC.IFCFileProxy managedObj, IFCFileOwner** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (IFCFileOwner*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Interface\IntfIFCAPI\inc\APIIFCFileOwnerProxyTypeConverter.h", 75, "APIIFCFileOwnerProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsIFCFileOwner();
        }
    }

    /// <summary>
    /// Runs npe, then frees 160 bytes when the low bit of flags is set.
    /// </summary>
    internal static unsafe void* DeleteIfcExportBodyParams(IFCExportBodyParams* h, UInt32 flags)
    {
        npe(h);
        if ((flags & 1) != 0)
        {
            delete(h, 160UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nfx, then frees 88 bytes when the low bit of flags is set.
    /// </summary>
    internal static unsafe void* DeleteIfcLevelInfo(IFCLevelInfo* h, UInt32 flags)
    {
        nfx(h);
        if ((flags & 1) != 0)
        {
            delete(h, 88UL);
        }
        return h;
    }

    /// <summary>
    /// Runs nnn, then frees 8 bytes when the low bit of flags is set. This is the smallest block
    /// among these teardown methods.
    /// </summary>
    internal static unsafe void* DeleteIfcConnectedWallData(IFCConnectedWallData* h, UInt32 flags)
    {
        nnn(h);
        if ((flags & 1) != 0)
        {
            delete(h, 8UL);
        }
        return h;
    }



    /// <summary>
    /// View writer. A ViewProxy maps to a DBView pointer, and the null-proxy handling matches the
    /// other pointer writers.
    /// </summary>
    internal static unsafe void WriteViewNative(global::Autodesk.Revit.Proxy.DB.ViewProxy managedObj, DBView** nativeObj, global::ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam != null)
            {
                if (convParam.Option == ManagedProxyToNativeOption.NEAccessUsePointerFromManagedNegativeHandshake)
                {
                    *nativeObj = (DBView*)0;
                    return;
                }
                throw new ArgumentNullExceptionProxy(new FunctionIdProxy(@"D:\Ship\2021_px64\Source\Revit\RevitDBAPI\inc\APIDBViewProxyTypeConverter.h", 79, "APIDBViewProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *nativeObj = managedObj.getNativeObjectAsDBView();
        }
    }



    /// <summary>
    /// Calls IExporterIFCBridgeCreator.create with no arguments and discards any result.
    /// InitIfcExporterBridge makes the same call.
    /// </summary>
    internal static void CreateIfcExporterBridge()
    {
        global::Autodesk.Revit.Proxy.DB.IFC.IExporterIFCBridgeCreator.create();
    }

    /// <summary>
    /// Makes the same create call as CreateIfcExporterBridge and hands back h without reading or
    /// writing it, so the memory behind h is left unchanged.
    /// </summary>
    internal static unsafe IExporterIFCBridgeCreator.IExporterIFCBridgeCreatorConstructor* InitIfcExporterBridge(IExporterIFCBridgeCreator.IExporterIFCBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.IFC.IExporterIFCBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Aggregate-iterator read. It zeroes the record slot and builds the proxy from the pointer
    /// alone, with no second constructor argument.
    /// </summary>
    internal static unsafe void ReadIfcAggregateIterator(EightByteRecord013* nativeObj, ref global::Autodesk.Revit.Proxy.DB.IFC.IFCAggregateIteratorProxy managedObj)
    {
        global::IFCAggregateIterator* nativePtr = *(global::IFCAggregateIterator**)nativeObj;
        if (nativePtr == null)
        {
            managedObj = null;
            return;
        }
        else
        {
            *(long*)nativeObj = 0L;
            managedObj = new global::Autodesk.Revit.Proxy.DB.IFC.IFCAggregateIteratorProxy(nativePtr);
            return;
        }
    }
}
