namespace DalleTor.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>
    /// What a layer of a frame host is framed as: its frame (the core), a sheathing on its exterior
    /// or interior side, or anything else.
    /// </summary>
    public enum FrameLayerType
    {
        Frame,
        ExternalSheathing,
        InternalSheathing,
        Other
    }

    public static class FrameLayerTypeExtensions
    {
        public static bool IsSheathing(this FrameLayerType frameLayerType)
        {
            return frameLayerType is FrameLayerType.ExternalSheathing or FrameLayerType.InternalSheathing;
        }
    }
}
