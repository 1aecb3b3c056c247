/*
 * Chooses how an element that intersects a bounding box is resolved. Values are pinned from 0 to
 * 4, so reordering the members leaves their integers unchanged.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Bounding
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum ElementIntersectsBoundingBoxResolveType
    {
        [Localized("buttonDelete", "Delete")]
        Delete = 0,
        [Localized("globalCaptionMove", "Move")]
        Move = 1,
        [Localized("globalCaptionMove", "Move")]
        None = 2,
        [Localized("labelLeaveInPlace", "Leave in Place")]
        NoneForReal = 3,
        [Localized("globalCaptionDeleteSelf", "Delete Self")]
        DeleteSelf = 4
    }
}
