/*
 * Abstraction over a placed tag: leader state, head position, orientation as an int, type change,
 * a per-view bounding box and the underlying Element.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.TagOverlap
{
    public interface ITagElement
    {
        bool HasLeader { get; set; }
        LeaderEndCondition LeaderEndCondition { get; set; }
        XYZ TagHeadPosition { get; set; }
        ElementId ChangeTypeId(ElementId typeId);
        int TagOrientation { get; set; }
        BoundingBoxXYZ get_BoundingBox(Autodesk.Revit.DB.View view);
        Element GetElement();
    }
}
