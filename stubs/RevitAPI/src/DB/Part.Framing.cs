// Stand-in for Revit's API (RevitAPI.dll): a part of a host's layer.
namespace Autodesk.Revit.DB
{
    public partial class Part : Element
    {
    }
}
