/*
 * Sixteen view number choices, One to Sixteen, whose default captions are the digits 1 to 16. The
 * enum values run from 0 to 15, so Four has value 3 but is shown as 4.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum AssemblyViewViewNumberId
    {
        /// <summary>
        /// Every member uses the same localization key, so only the default caption tells them
        /// apart.
        /// </summary>
        [LocalizationKey("xxx", "1", "")]
        One,

        [LocalizationKey("xxx", "2", "")]
        Two,

        [LocalizationKey("xxx", "3", "")]
        Three,

        [LocalizationKey("xxx", "4", "")]
        Four,

        [LocalizationKey("xxx", "5", "")]
        Five,

        [LocalizationKey("xxx", "6", "")]
        Six,

        [LocalizationKey("xxx", "7", "")]
        Seven,

        [LocalizationKey("xxx", "8", "")]
        Eight,

        [LocalizationKey("xxx", "9", "")]
        Nine,

        [LocalizationKey("xxx", "10", "")]
        Ten,

        [LocalizationKey("xxx", "11", "")]
        Eleven,

        [LocalizationKey("xxx", "12", "")]
        Twelve,

        [LocalizationKey("xxx", "13", "")]
        Thirteen,

        [LocalizationKey("xxx", "14", "")]
        Fourteen,

        [LocalizationKey("xxx", "15", "")]
        Fifteen,

        [LocalizationKey("xxx", "16", "")]
        Sixteen
    }
}
