/*
 * Lists naming sources for exported element ids; None (0) is the default value.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum ElementIdNameType
    {
        None = 0,

        CNCMark = 1,

        MaterialName = 2,

        FMSortMark = 3,

        Mark = 4
    }
}
