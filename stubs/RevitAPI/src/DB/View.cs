// Stand-in for Revit's API (RevitAPI.dll): views, families and element sets.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class View : Element
    {
        private string _name = "";

        /// <summary>
        /// As in Revit, a name that another view of the document already has is refused.
        /// </summary>
        public override string Name
        {
            get => _name;
            set
            {
                if (Document != null && new FilteredElementCollector(Document).OfClass(typeof(View)).ToElements()
                        .Any(x => x != this && x.Name == value))
                {
                    throw new Autodesk.Revit.Exceptions.ArgumentException("The name \"" + value + "\" is already in use.");
                }

                _name = value;
            }
        }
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

        /// <summary>
        /// Only sets the flag, with no check for an open transaction, which Revit requires for this
        /// call.
        /// </summary>
        public void Activate()
        {
            IsActive = true;
        }
    }

    public partial class ElementSet : IEnumerable
    {
        private readonly List<Element> _items = new List<Element>();

        public int Size
        {
            get { return _items.Count; }
        }

        public bool IsEmpty
        {
            get { return _items.Count == 0; }
        }

        /// <summary>
        /// Always adds the element and answers true, so duplicates are kept; Revit's set refuses an
        /// element it already holds and answers false.
        /// </summary>
        public bool Insert(Element element) { _items.Add(element); return true; }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
