/*
 * Framing configuration kinds with explicit values 0 to 8, each captioned through a localization
 * key.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum ConfigurationType
    {
        [LocalizationKey("enumFrameLayerTypeFrame", "Frame")]
        Wood = 0,
        [LocalizationKey("enumValueSteelFrame", "Steel Frame")]
        Steel = 1,
        [LocalizationKey("enumWoodLog", "Wood Log")]
        WoodLog = 2,
        [LocalizationKey("enumFrameLayerTypeNailer", "Vertical Nailer")]
        WoodNailer = 3,
        /// <summary>
        /// Siding is captioned as horizontal siding and pairs with VerticalSiding at 8.
        /// </summary>
        [LocalizationKey("enumFrameLayerTypeSiding", "Horizontal Siding")]
        Siding = 4,
        [LocalizationKey("enumFrameLayerTypeBatting", "Batten")]
        Batting = 5,
        /// <summary>
        /// NONE sits at 6, not 0, so default(ConfigurationType) is Wood, and a default value cannot
        /// stand for "no configuration".
        /// </summary>
        [LocalizationKey("enumValueInvalid", "-- None --")]
        NONE = 6,
        [LocalizationKey("enumFrameLayerTypeSecondaryFrame", "Secondary Frame")]
        SecondaryFrame = 7,
        [LocalizationKey("enumFrameLayerTypeVerticalSiding", "Vertical Siding")]
        VerticalSiding = 8
    }
}
