// Stand-in for Revit's API (RevitAPI.dll): a placed family instance.
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public partial class FamilyInstance : Element
    {
        public Space Space { get; set; }
        public Element Host { get; set; }
        public FamilySymbol Symbol { get; set; }
    }
}
