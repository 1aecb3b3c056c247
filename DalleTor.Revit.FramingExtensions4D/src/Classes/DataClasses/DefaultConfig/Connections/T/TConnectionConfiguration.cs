using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T
{
    /// <summary>
    /// The T-connection settings of a frame configuration: the default ones, and others for the
    /// wall types they are selected for.
    /// </summary>
    public class TConnectionConfiguration
    {
        public List<TConnectionConfigByWallType> ConfigsByWallType { get; set; } = new List<TConnectionConfigByWallType>();
    }
}
