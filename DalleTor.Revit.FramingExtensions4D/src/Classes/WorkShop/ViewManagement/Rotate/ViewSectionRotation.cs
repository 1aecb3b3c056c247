/*
 * Rotation choices for a section view. Values are implicit, None 0 to Rotate180CounterClockwise 4.
 * Each of the first four carries two captions, a primary one and a secondary one giving the
 * direction, while Rotate180CounterClockwise carries none.
 */
using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.ViewManagement.Rotate
{
    public enum ViewSectionRotation
    {
        /// <summary>
        /// None is 0 and therefore the default; it uses the same key and caption in both
        /// attributes.
        /// </summary>
        [LocalizationKeyAttribute("globalCaptionNone", "None", "")]
        [LocalizedAttributeSecondary("globalCaptionNone", "None")]
        None,

        /// <summary>
        /// Rotate 90° 
        /// </summary>
        [LocalizationKeyAttribute("globalCaptionRotate90", "Rotate 90°", "")]
        [LocalizedAttributeSecondary("globalCaptionRotate90Clockwise", "+90° Clockwise")]
        Rotate90,

        /// <summary>
        /// Rotate -90° 
        /// </summary>
        [LocalizationKeyAttribute("globalCaptionRotateMinus90", "Rotate -90°", "")]
        [LocalizedAttributeSecondary("globalCaptionRotate90CounterClockwise", "-90° Counterclockwise")]
        Rotate90CounterClockwise,

        /// <summary>
        /// Rotate 180° 
        /// </summary>
        [LocalizationKeyAttribute("globalCaptionRotate180", "Rotate 180°", "")] [LocalizedAttributeSecondary("globalCaptionRotate180Clockwise", "180° Clockwise")] 
        Rotate180,

        /// <summary>
        /// Rotate -180° 
        /// </summary>
        Rotate180CounterClockwise
    }
}
