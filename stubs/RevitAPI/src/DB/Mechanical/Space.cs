// Stand-in for Revit's API (RevitAPI.dll): an MEP space.
namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Space : Element
    {
    }
}
