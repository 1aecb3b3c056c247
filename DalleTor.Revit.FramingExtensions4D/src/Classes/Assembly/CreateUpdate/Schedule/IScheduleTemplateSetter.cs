/*
 * Contract that applies one ViewSchedule, passed first as the template, to another schedule.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Schedule
{
    using Autodesk.Revit.DB;

    public interface IScheduleTemplateSetter
    {
        void Apply(ViewSchedule template, ViewSchedule schedule);
    }
}
