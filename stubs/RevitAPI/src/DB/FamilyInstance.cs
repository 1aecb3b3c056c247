// Stand-in for Revit's API (RevitAPI.dll): a placed family instance.
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public Space Space { get; set; }
    }
}
