/*
 * A fluent builder gathers a marking tab's tag, caption, image location, outer-image flag, group
 * box caption and data context, then produces a configured tab. Each setter stores one value and
 * returns the builder, so calls can be chained in any order before Build. Build copies the stored
 * values onto a new tab, initializes its images only after the image path and name are assigned,
 * and attaches the data context only when one was supplied. Values that are never set stay null or
 * false, except the image path and name, which have defaults.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class MemberMarkingConfigTabBuilder
    {
        private string _tagName;
        private string _displayName;
        private bool _tabOutterImageVisible;
        private string _groupBoxDisplayName;
        /// <summary>
        /// Build uses this default, and the base image name below, unless SetBaseImagePath or
        /// SetBaseImageName replaces it.
        /// </summary>
        private string _baseImagePath = @"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        private string _baseImageName = "CNC_Mark_Tab";
        private object _dataContext;

        public MemberMarkingConfigTabBuilder()
        {
        }

        public MemberMarkingConfigTabBuilder SetTagName(string tagName)
        {
            _tagName = tagName;

            return this;
        }

        public MemberMarkingConfigTabBuilder SetDisplayName(string displayName)
        {
            _displayName = displayName;

            return this;
        }

        public MemberMarkingConfigTabBuilder SetBaseImagePath(string baseImagePath)
        {
            _baseImagePath = baseImagePath;

            return this;
        }

        public MemberMarkingConfigTabBuilder SetBaseImageName(string baseImageName)
        {
            _baseImageName = baseImageName;

            return this;
        }

        public MemberMarkingConfigTabBuilder SetTabOutterImageVisible(bool tabOutterImageVisible)
        {
            _tabOutterImageVisible = tabOutterImageVisible;

            return this;
        }

        public MemberMarkingConfigTabBuilder SetGroupBoxDisplayName(string groupBoxDisplayName)
        {
            _groupBoxDisplayName = groupBoxDisplayName;

            return this;
        }

        public MemberMarkingConfigTabBuilder SetDataContext(object dataContext)
        {
            _dataContext = dataContext;

            return this;
        }

        /// <summary>
        /// Each call creates a new tab, so one builder can produce several tabs with the same
        /// settings.
        /// </summary>
        public MemberMarkingConfigTab Build()
        {
            var retval = new MemberMarkingConfigTab();

            retval.TAG = _tagName;
            retval.DisplayName = _displayName;

            retval.BaseImagePath = _baseImagePath;
            retval.BaseImageName = _baseImageName;

            retval.TabOutterImageVisible = _tabOutterImageVisible;

            retval.GroupBoxDisplayName = _groupBoxDisplayName;

            // This runs after the image path and name are assigned, so any values it reads from
            // them are the builder's final ones.
            retval.SetDefaultImages();

            // A null context is skipped, so the tab keeps whatever Data value the base class gives
            // it.
            if (_dataContext != null)
            {
                retval.SetDataContext(_dataContext);
            }

            return retval;
        }
    }

    public class MemberMarkingConfigTab : MouseMoveChangeImageTabBase
    {
        public bool TabOutterImageVisible { get; set; }

        public string GroupBoxDisplayName { get; set; }

        /// <summary>
        /// Assigns the base class Data and returns the same tab, so the call can be chained after
        /// construction.
        /// </summary>
        public MemberMarkingConfigTab SetDataContext(object dataContext)
        {
            Data = dataContext;

            return this;
        }

        public void RefreshTabImages(MarkingConfigVM settings)
        {

        }
    }
}
