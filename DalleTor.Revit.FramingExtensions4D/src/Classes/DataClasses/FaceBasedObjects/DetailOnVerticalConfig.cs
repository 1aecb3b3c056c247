using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.FaceBasedObjects
{
    /// <summary>
    /// A face-based detail on a vertical face, and its type.
    /// </summary>
    public class DetailOnVerticalConfig
    {
        public CommonTypeInfoBase TypeInfo { get; set; }
    }
}
