using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T
{
    /// <summary>
    /// The selected wall types, by their guid.
    /// </summary>
    public class SelectedWallTypes
    {
        public List<string> SelectedItems { get; set; } = new List<string>();
    }
}
