/*
 * Holds a configuration's current name beside an editable new name and an overwrite flag, raising
 * change notifications so bound views see edits.
 */
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.BaseUI;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    public class ConfigurationNaming : ObservableObject
    {
        #region Variables
        private bool? _oldConfigExist;
        private bool _overwriteExisting;
        private string _newName;
        #endregion

        #region Constructors
        /// <summary>
        /// Chains to the two-argument constructor with a null new name.
        /// </summary>
        public ConfigurationNaming(string oldName)
            : this(oldName, null)
        {
        }
        public ConfigurationNaming(string oldName, string newName)
        {
            this.OldName = oldName;
            // Assigns through the setter, so construction already raises a NewName change
            // notification.
            this.NewName = newName;
        }
        #endregion

        #region Properties
        public string OldName
        {
            get;
            // Set only by the constructor.
            private set;
        }
        public string NewName
        {
            get => _newName;
            set
            {
                _newName = value;
                // Raised on every assignment, even when the value is unchanged.
                OnPropertyChanged("NewName");
            }
        }
        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        public bool OverwriteExisting
        {
            get => _overwriteExisting;
            set
            {
                _overwriteExisting = value;
                OnPropertyChanged("OverwriteExisting");
            }
        }
        #endregion
    }
}
