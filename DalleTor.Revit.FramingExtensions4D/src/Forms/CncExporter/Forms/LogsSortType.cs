/*
 * Sort orders for logs in the CNC exporter, numbered 0 to 2.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.CncExporter.Forms
{
    public enum LogsSortType
    {
        AscPriorityDescCrownAscNumberInCrown = 0,
        AscPriorityAscCrownAscNumberInCrown = 1,
        AscHaflLogsAscTopLogsAscOpeningCutsAscLogsAngleCutAscStickingLogs = 2
    }
}
