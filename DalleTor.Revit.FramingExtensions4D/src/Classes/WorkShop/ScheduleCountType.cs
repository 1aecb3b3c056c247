/*
 * How schedule counts are grouped: per assembly instance or per assembly type; zero, the default
 * value, is neither.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum ScheduleCountType
    {
        [LocalizationKeyAttribute("globalCaptionByAssemblyInstance", "By Assembly Instance", "")]
        ByAssemblyInstance = 1,

        [LocalizationKeyAttribute("globalCaptionByAssemblyType", "By Assembly Type", "")]
        ByAssemblyType = 2
    }
}
