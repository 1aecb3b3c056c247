/*
 * How parts are merged: not at all, vertically then horizontally or the reverse, or in one
 * direction only. None is 0, and the members after it count up in order.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Merge
{
    public enum PartMergeType
    {
        #region Commonly
        [LocalizationKey("globalCaptionNone", "None", "")]
        None = 0,
        #endregion Commonly
        
        #region Possibilities to Optimize
        [LocalizationKey("globalCaptionVerticalFirstHorizontalSecond", "Vertically & Horizontally", "")]
        VerticalFirstHorizontalSecond,

        [LocalizationKey("globalCaptionHorizontalFirstVerticalSecond", "Horizontally & Vertically", "")]
        HorizontalFirstVerticalSecond,

        /// <summary>
        /// Invalid has no localization key and takes the value 3, so VerticallyOnly is 4 and
        /// HorizontallyOnly is 5.
        /// </summary>
        Invalid,
        #endregion Possibilities to Optimize

        #region Forced 
        [LocalizationKey("globalCaptionOnlyVertically", "Vertically", "")]
        VerticallyOnly,
        
        [LocalizationKey("globalCaptionOnlyHorizontally", "Horizontally", "")]
        HorizontallyOnly,
        #endregion Forced 
    }
}
