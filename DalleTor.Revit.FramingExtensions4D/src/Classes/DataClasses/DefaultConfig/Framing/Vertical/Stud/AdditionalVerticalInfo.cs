using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Framing.Vertical.Stud
{
    /// <summary>
    /// The settings of an additional vertical member: its block and where it is locked.
    /// </summary>
    public class AdditionalVerticalInfo
    {
        public AdditionalVerticalInfo()
        {
        }

        /// <summary>
        /// A copy of the given settings, so edits of the member leave them as they are.
        /// </summary>
        public AdditionalVerticalInfo(AdditionalVerticalInfo settings)
        {
            Block = ObjectCopier.CloneXML(settings.Block);
            LockToElementSettings = ObjectCopier.CloneXML(settings.LockToElementSettings);
        }

        public NoggingBlock Block { get; set; } = new NoggingBlock();

        public VerticalElementLockToElementSettings LockToElementSettings { get; set; } = new VerticalElementLockToElementSettings();
    }
}
