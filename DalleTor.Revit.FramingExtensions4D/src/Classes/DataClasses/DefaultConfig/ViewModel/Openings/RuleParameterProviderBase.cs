/*
 * Holds display settings for an openings rule parameter and decides whether an element, given by a
 * GUID string, belongs to it. DisplayName and IsVisible notify listeners through PropertyChanged,
 * while TAG, GroupName and StudsType change without notice. Membership comes from a replaceable
 * WeakFunc predicate that the constructor sets first and SetElementBelongsPredicate can swap
 * later.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Wpf.Extensions.EventsHandlers.WeakAction;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    public class RuleParameterProviderBase : IRuleParameterExtendedProvider, INotifyPropertyChanged, IElementBelongsToObject
    {
        public RuleParameterProviderBase(WeakFunc<string, bool> elementBelongsPredicate)
        {
            SetElementBelongsPredicate(elementBelongsPredicate);
        }


        
        #region IRuleParameterExtendedProvider
        public string TAG { get; set; }

        public virtual string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
                // The event is raised on every assignment, even when the value is unchanged.
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        public string GroupName { get; set; } = "Openings";
        /// <summary>
        /// Stays INVALID until a stud type is assigned.
        /// </summary>
        public StudType StudsType { get; set; } = StudType.INVALID;

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When a caller passes no argument, CallerMemberName supplies the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IElementBelongs
        /// <summary>
        /// Returns false while no predicate is set; otherwise it returns whatever the predicate's
        /// Execute gives for the GUID.
        /// </summary>
        public virtual bool ElementBelongs(string elementGuid)
        {
            return _elementBelongsPredicate != null && _elementBelongsPredicate.Execute(elementGuid);
        }

        /// <summary>
        /// Replaces any earlier predicate; passing null makes ElementBelongs return false for every
        /// GUID.
        /// </summary>
        public void SetElementBelongsPredicate(WeakFunc<string, bool> elementBelongsPredicate)
        {
            _elementBelongsPredicate = elementBelongsPredicate;
        }
        #endregion



        private string _displayName;
        /// <summary>
        /// Starts true, so a new provider is visible until it is hidden.
        /// </summary>
        private bool _isVisible = true;
        private WeakFunc<string, bool> _elementBelongsPredicate;
    }
}
