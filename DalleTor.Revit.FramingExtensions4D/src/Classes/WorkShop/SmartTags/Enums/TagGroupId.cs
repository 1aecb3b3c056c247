/*
 * Groups of taggable elements with explicit numbers; 5 and 0 have no member.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    public enum TagGroupId
    {        
        PointFaceBased = 1,
        PointBasedElement = 2,
        HostedPointBaseDetails = 3,
        Columns = 4,
        LineBased = 6
    }
}
