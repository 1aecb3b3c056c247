/*
 * Whether data comes from the main frame (0) or the current frame (1), each with a localized
 * caption.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum FrameSource
    {
        [Localized("globalCaptionMainFrame", "Main Frame")]
        MainFrame = 0,
        [Localized("globalCaptionCurrentFrame", "Current Frame")]
        CurrentFrame = 1
    }
}
