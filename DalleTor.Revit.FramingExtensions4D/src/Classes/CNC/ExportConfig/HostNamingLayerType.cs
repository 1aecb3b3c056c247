/*
 * Layer kinds for host naming. Members after HorizontalNailer = 4 number on implicitly, so Siding
 * is 5, Membrane is 9 and Panel is 11.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    public enum HostNamingLayerType
    {
        Invalid = 0,
        MainFrame = 1,
        SecondaryFrame = 2,
        VerticalNailer = 3,
        HorizontalNailer = 4,

        Siding,
        VerticalSiding,
        HorizontalSiding,

        Sheeting,
        Membrane,

        NailersMarking,

        Panel
    }
}
