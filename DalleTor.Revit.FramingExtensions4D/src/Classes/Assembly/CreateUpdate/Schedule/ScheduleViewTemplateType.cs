/*
 * Chooses between a schedule instance and a schedule view template, fixed at 0 and 1, each with a
 * localized caption.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Schedule
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum ScheduleViewTemplateType
    {
        [LocalizationKey("globalCaptionScheduleInstanceViewTemplateType", "Schedule Instance")]
        ScheduleInstance = 0,
        [LocalizationKey("globalCaptionScheduleViewTemplateType", "Schedule View Template")]
        ScheduleViewTemplate = 1
    }
}
