/*
 * Whether an element is shortened or lengthened by the connected layer's width, with fixed values
 * 0 to 2 and localized captions.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Split
{
    public enum LengthenShortenByConnectedLayerWidth
    {
        [Localized("globalCaptionNone", "None")]
        None = 0,

        [Localized("globalCaptionShorten", "Shorten")]
        Shorten = 1,

        [Localized("globalCaptionLengthen", "Lengthen")]
        Lengthen = 2,
    }
}
