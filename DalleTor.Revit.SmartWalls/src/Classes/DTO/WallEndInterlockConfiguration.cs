using System;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces;

namespace DalleTor.Revit.SmartWalls.Classes.DTO
{
    /// <summary>
    /// A named interlock setting, as the settings repository stores it.
    /// </summary>
    public class WallEndInterlockConfiguration : IRepositoryConfiguration
    {
        public Guid GUID { get; set; }
        public string Name { get; set; }
        public EndInterlockSettings InterlockSettings { get; set; } = new EndInterlockSettings();
    }
}
