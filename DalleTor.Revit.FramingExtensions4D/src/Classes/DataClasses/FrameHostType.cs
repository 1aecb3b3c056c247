/*
 * Host kinds fixed at 0 to 6; Invalid is 6, so the default is WallFrame.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    public enum FrameHostType
    {
        WallFrame = 0,
        FloorFrame = 1,
        RoofFrame = 2,
        TrussFrame = 3,
        RafterFrame = 4,
        CltFrame = 5,
        Invalid = 6
    }
}
