namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// A row of noggings: how it is laid out, and its block.
    /// </summary>
    public class NoggingSettings
    {
        public NoggingLayoutSettings Settings { get; set; } = new NoggingLayoutSettings();

        public NoggingBlock Block { get; set; } = new NoggingBlock();
    }

    public class NoggingLayoutSettings
    {
        public NoggingBayType BayType { get; set; }

        public NoggingArray Array1 { get; set; } = new NoggingArray();
    }

    public class NoggingArray
    {
        public double Offset { get; set; }
    }

    public enum NoggingBayType
    {
        Short = 0,
        Long = 1
    }
}
