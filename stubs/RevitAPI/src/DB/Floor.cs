// Stand-in for Revit's API (RevitAPI.dll): floors and floor types.
namespace Autodesk.Revit.DB
{
    public partial class FloorType : HostObjAttributes
    {
    }

    public partial class Floor : HostObject
    {
        public FloorType FloorType { get; set; }

        public override ElementId GetTypeId()
        {
            return FloorType?.Id ?? ElementId.InvalidElementId;
        }
    }
}
