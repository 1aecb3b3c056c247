// Stand-in for Revit's internal proxy layer (Autodesk.Revit.Proxy.DB): only what Module1 calls; native pointers are Revit's, so their getters throw.
using System;

namespace Autodesk.Revit.Proxy.DB
{
    public class APIObjectProxy
    {
        private bool _readOnly;
        public void SetReadOnlyInternal(bool readOnly) { _readOnly = readOnly; }
    }

    public class GeometryObjectProxy : APIObjectProxy
    {
        public unsafe GNode* getNativeObjectAsConstGNode()
        {
            throw new NotSupportedException();
        }
    }

    public class GeometryElementProxy : GeometryObjectProxy
    {
        public unsafe GRep* getNativeObjectAsConstGRep()
        {
            throw new NotSupportedException();
        }
    }

    public class HostObjectProxy
    {
        public unsafe HostObj* getNativeObjectAsHostObj()
        {
            throw new NotSupportedException();
        }
    }

    public class PlaneProxy
    {
        public unsafe Plane* getNativeObjectAsPlane()
        {
            throw new NotSupportedException();
        }
    }

    public class RoofBaseProxy
    {
        public unsafe RoofBase* getNativeObjectAsRoofBase()
        {
            throw new NotSupportedException();
        }
    }

    public class SpatialElementProxy
    {
        public unsafe RoomElem* getNativeObjectAsRoomElem()
        {
            throw new NotSupportedException();
        }
    }

    public class SpatialElementBoundaryOptionsProxy
    {
        public unsafe SpatialElementBoundaryOptions* getNativeObjectAsSpatialElementBoundaryOptions()
        {
            throw new NotSupportedException();
        }
    }

    public class TransformProxy
    {
        public unsafe Trf* getNativeObjectAsTrf()
        {
            throw new NotSupportedException();
        }
    }

    public class WallProxy
    {
        public unsafe VWall* getNativeObjectAsVWall()
        {
            throw new NotSupportedException();
        }
    }

    public class ViewProxy
    {
        public unsafe DBView* getNativeObjectAsDBView()
        {
            throw new NotSupportedException();
        }
    }

    public class XYZProxy
    {
        public XYZProxy(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class ColorProxy
    {
        public uint getAColor()
        {
            throw new NotSupportedException();
        }
    }
}
