/*
 * How text notes are placed around smart assembly views, each with a localization key and caption.
 * Values are explicit 0 to 6. DefaultSmartAssemblies, 0, is also the default value of the type.
 * Counterclockwise and Clockwise take 4 and 5, and DefaultSmartAssembliesWithShortDimensions, 6,
 * is listed last rather than beside the mode it is named after.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    public enum TextNotePlacementMode
    {
        [LocalizationKeyAttribute("globalCaptionDefaultSmartAssemblies", "Default Smart Assemblies (old way)", "")]
        DefaultSmartAssemblies = 0,

        [LocalizationKeyAttribute("globalCaptionHorizontalNotesOnLeft", "Horizontal Notes on Left", "")]
        HorizontalOnLeft = 1,

        [LocalizationKeyAttribute("globalCaptionHorizontalNotesOnRight", "Horizontal Notes on Right", "")]
        HorizontalOnRight = 2,

        [LocalizationKeyAttribute("globalCaptionBottomNotesOnLeftTopNotesOnRight", "Bottom Notes on Left / Top Notes on Right", "")]
        BottomNotesOnLeftTopNotesOnRight = 3,

        [LocalizationKeyAttribute("globalCaptionTextNotesCounterclockwise", "Counterclockwise", "")]
        Counterclockwise = 4,

        [LocalizationKeyAttribute("globalCaptionTextNotesClockwise", "Clockwise", "")]
        Clockwise = 5,

        [LocalizationKeyAttribute("globalCaptionTextNotesByShortDimensions", "Notes by Short Dimensions", "")]
        DefaultSmartAssembliesWithShortDimensions = 6
    }
}
