/*
 * Whether assembly sheets are numbered by wall mark or by assembly mark, with fixed values 0 and
 * 1. The wall mark option is captioned simply Mark.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum AssemblyViewSheetNumberType
    {
        [LocalizationKey("globalCaptionMark", "Mark", "")]
        ByWallMark = 0,

        [LocalizationKey("globalCaptionByAssemblyMark", "by Assembly Mark", "")]
        ByAssemblyMark = 1,
    }
}
