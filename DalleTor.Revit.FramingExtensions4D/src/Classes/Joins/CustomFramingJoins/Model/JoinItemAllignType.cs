/*
 * How a custom join item is aligned: not at all, to a neighbouring item's end or start, or to the
 * core's inside or outside. Each value carries a localization key and a default caption.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    public enum JoinItemAllignType
    {
        [LocalizationKey("cNone", "None", "")]
        None,
        [LocalizationKey("globalCaptionAttachToPrevious", "Previous End", "")]
        AttachToPrevious,
        [LocalizationKey("globalCaptionAttachToNext", "Next Start", "")]
        AttachToNext,
        /// <summary>
        /// Its caption reads Previous Start, while AttachToPrevious reads Previous End.
        /// </summary>
        [LocalizationKey("globalCaptionAttachJoinWithPrevious", "Previous Start", "")]
        JoinWithPrevious,
        [LocalizationKey("globalCaptionAttachToCoreInside", "Core Inside", "")]
        JoinCoreInside,
        [LocalizationKey("globalCaptionAttachToCoreOutside", "Core Outside", "")]
        JoinWithCoreOutside
    }
}
