/*
 * Holds a frame's nogging rows as a list of managers, each owning its settings, which start as a
 * new instance.
 */
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The nogging rows of a frame.
    /// </summary>
    public class NoggingManagers
    {
        public List<NoggingManager> Managers { get; set; } = new List<NoggingManager>();
    }

    public class NoggingManager
    {
        public NoggingSettings Settings { get; set; } = new NoggingSettings();
    }
}
