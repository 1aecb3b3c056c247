/*
 * Element groups for marking configuration, numbered 0 to 4, with HostFrame as the default.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    public enum MarkingUiCategory
    {
        HostFrame,
        StructuralFraming,
        StructuralFramingDetails,
        Parts,
        CltPanels
    }
}
