using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T
{
    /// <summary>
    /// T-connection settings for the wall types selected for them; the default ones serve all
    /// other wall types.
    /// </summary>
    public class TConnectionConfigByWallType
    {
        public bool IsDefault { get; set; }

        public SelectedWallTypes SelectedTypes { get; set; } = new SelectedWallTypes();

        public NoggingBlock Block { get; set; } = new NoggingBlock();
    }
}
