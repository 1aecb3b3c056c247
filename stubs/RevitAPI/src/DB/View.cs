// Stand-in for Revit's API (RevitAPI.dll): views, families and element sets.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class View : Element
    {
    }

    public partial class View3D : View
    {
    }

    public partial class ViewPlan : View
    {
        public Level GenLevel { get; set; }
    }

    public partial class Family : Element
    {
    }

    public partial class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
        public bool IsActive { get; private set; }
        public void Activate() => IsActive = true;
    }

    public partial class ElementSet : IEnumerable
    {
        private readonly List<Element> _items = new List<Element>();

        public int Size => _items.Count;
        public bool IsEmpty => _items.Count == 0;
        public bool Insert(Element element) { _items.Add(element); return true; }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
