/*
 * Groups four corner-connection settings objects, one for each pairing of an outer or inner corner
 * with an inner or outer sheathing side. Each field starts with its own fresh instance, so the
 * getters return a usable object unless a setter replaces it. InitDisplayAttributes passes one
 * V-connection flag down to all four, so every group shows the same L or V captions.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class CornerConnectionSet
    {
        /// <summary>
        /// Created up front so InitDisplayAttributes can be called right after construction without
        /// null checks.
        /// </summary>
        private CornerConnectionSettings _outerCornerInnerSheatingSettings = new CornerConnectionSettings();

        public CornerConnectionSettings OuterCornerInnerSheatingSettings
        {
            get { return _outerCornerInnerSheatingSettings; }
            set { _outerCornerInnerSheatingSettings = value; }
        }

        private CornerConnectionSettings _outerCornerOuterSheatingSettings = new CornerConnectionSettings();

        public CornerConnectionSettings OuterCornerOuterSheatingSettings
        {
            get { return _outerCornerOuterSheatingSettings; }
            set { _outerCornerOuterSheatingSettings = value; }
        }

        private CornerConnectionSettings _innerCornerInnerSheatingSettings = new CornerConnectionSettings();

        public CornerConnectionSettings InnerCornerInnerSheatingSettings
        {
            get { return _innerCornerInnerSheatingSettings; }
            set { _innerCornerInnerSheatingSettings = value; }
        }

        private CornerConnectionSettings _innerCornerOuterSheatingSettings = new CornerConnectionSettings();

        public CornerConnectionSettings InnerCornerOuterSheatingSettings
        {
            get { return _innerCornerOuterSheatingSettings; }
            set { _innerCornerOuterSheatingSettings = value; }
        }

        /// <summary>
        /// The flag is not stored here. Calling this again with a different value relabels all four
        /// groups in place and leaves their other settings untouched.
        /// </summary>
        public void InitDisplayAttributes(bool isVConnection)
        {
            OuterCornerInnerSheatingSettings.InitDisplayAttributes(isVConnection);
            OuterCornerOuterSheatingSettings.InitDisplayAttributes(isVConnection);
            InnerCornerInnerSheatingSettings.InitDisplayAttributes(isVConnection);
            InnerCornerOuterSheatingSettings.InitDisplayAttributes(isVConnection);
        }
    }
}
