/*
 * Text placement along a member, at the start, end, both ends or center, fixed at 0 to 3. It uses
 * the Localized attribute from the OrientationForm namespace.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

    public enum TextPositioningType
    {
        [Localized("globalCaptionStart", "Start")] Start = 0,
        [Localized("globalCaptionEnd", "End")] End = 1,
        [Localized("globalCaptionBoth", "Both Ends")] Both = 2,
        [Localized("globalCaptionCenter", "Center")] Center = 3
    }
}
