/*
 * Two small tab types take their identity from constructor arguments rather than constants. The
 * image-switching tab also initializes its images after the path and name are assigned.
 */
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class GenericMouseMoveChangeImageTabProviderBase : MouseMoveChangeImageTabBase
    {
        public GenericMouseMoveChangeImageTabProviderBase(string tag,string displayName,string baseImagePath,string baseImageName)
        {
            TAG = tag;
            
            DisplayName = displayName;

            BaseImagePath = baseImagePath;

            BaseImageName = baseImageName;

            SetDefaultImages();
        }
    }

    public class TreeWindowTab : TreeViewTabProviderBase
    {
        /// <summary>
        /// The argument order is caption first, then tag, which is the reverse of the tag-first
        /// order used by the constructor above.
        /// </summary>
        public TreeWindowTab(string displayName,string tag)
        {
            TAG = tag;
            DisplayName = displayName;
        }
    }
}
