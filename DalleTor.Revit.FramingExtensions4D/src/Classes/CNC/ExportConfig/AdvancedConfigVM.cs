namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// The advanced CNC export settings that the nailing and nailer tabs show.
    /// </summary>
    public class AdvancedConfigVM
    {
    }
}
