// Stand-in for Revit's API (RevitAPI.dll): lists of curves, and lists of such lists, as sketches hold them.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class CurveArray : IEnumerable
    {
        private readonly List<Curve> _items = new List<Curve>();

        public Curve get_Item(int index)
        {
            return _items[index];
        }

        public void Append(Curve curve)
        {
            _items.Add(curve);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    public partial class CurveArrArray : IEnumerable
    {
        private readonly List<CurveArray> _items = new List<CurveArray>();

        public CurveArray get_Item(int index)
        {
            return _items[index];
        }

        public void Append(CurveArray curves)
        {
            _items.Add(curves);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
