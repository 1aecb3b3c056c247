/*
 * Split or shorten mode, with fixed values 0 and 1 and localized captions.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Split
{
    public enum SplitMode
    {
        [Localized("globalCaptionSplit", "Split")]        
        Split = 0,

        [Localized("globalCaptionShorten", "Shorten")]
        Shorten = 1
    }
}
