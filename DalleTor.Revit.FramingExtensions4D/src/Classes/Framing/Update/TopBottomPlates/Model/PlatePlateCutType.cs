/*
 * Says which of two meeting plates cuts the other, using explicit values 0 to 2 and localized
 * captions for display.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Model
{
    public enum PlatePlateCutType
    {
        /// <summary>
        /// Zero is the enum's default, so a field that was never set means no cut.
        /// </summary>
        [LocalizationKey("globalCaptionNone", "None", "")]
        None = 0,
        [LocalizationKey("globalCaptionTopPlateCutsBottomPlate", "Top Plate Cuts Bottom Plate", "")]
        TopPlateCutsBottomPlate = 1,
        [LocalizationKey("globalCaptionBottomPlateCutsTopPlate", "Bottom Plate Cuts Top Plate", "")]
        BottomPlateCutsTopPlate = 2
    }
}
