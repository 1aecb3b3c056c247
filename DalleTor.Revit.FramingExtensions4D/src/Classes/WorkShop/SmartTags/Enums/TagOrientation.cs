/*
 * Tag head orientation choices, each with a localization key and caption.
 */
using DalleTor.Wpf.Extensions.Attributes;
using System;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    /// <summary>           
    /// http://help.autodesk.com/view/RVT/2015/ENU/?guid=GUID-D15EA9D6-0599-4281-ACBF-5CDEECEBDB85            
    /// </summary>
    [Flags]
    public enum TagOrientation
    {

        /// <summary>
        /// Horizontal is 0, so it is the default and HasFlag(Horizontal) is true for every value.
        /// </summary>
        [LocalizationKeyAttribute("globalCaptionHorizontal", "horizontal", "")]
        Horizontal = 0,

        [LocalizationKeyAttribute("globalCaptionVertical", "vertical", "")]
        Vertical = 1
    }
}
