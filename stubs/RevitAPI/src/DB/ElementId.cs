// Stand-in for Revit's API (RevitAPI.dll): an element's id in a document.
namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }
        public ElementId(int id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (long)category; }

        public long Value { get; }

        public int IntegerValue
        {
            get { return (int)Value; }
        }

        public override bool Equals(object obj)
        {
            return obj is ElementId other && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public static bool operator ==(ElementId a, ElementId b)
        {
            return ReferenceEquals(a, b) || (a is not null && a.Equals(b));
        }

        public static bool operator !=(ElementId a, ElementId b)
        {
            return !(a == b);
        }
    }
}
