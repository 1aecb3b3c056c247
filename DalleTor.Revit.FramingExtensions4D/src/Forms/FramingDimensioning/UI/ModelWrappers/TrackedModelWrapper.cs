/*
 * Base for editing wrappers whose properties read and write the same-named model property by
 * reflection. It keeps each property's value from before its first edit since the last
 * AcceptChanges, and it reruns data-annotation validation of the wrapper after every effective
 * edit or rejection. The results are reported through INotifyDataErrorInfo. Derived properties
 * only call GetValue and SetValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

using DalleTor.Wpf.Extensions.Model;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers
{
    /// <summary>
    /// Wraps a dimensioning model for editing. Edits go straight into the model, which is what a
    /// repository saves; the values of the last AcceptChanges are kept for RejectChanges. The
    /// wrapper's annotated properties are validated on every edit.
    /// </summary>
    public abstract class TrackedModelWrapper<T> : SimpleModelWrapper<T>, Tracking.IRevertibleChangeTracking, INotifyDataErrorInfo
    {
        /// <summary>
        /// Maps a property name to its value before the first edit since the last AcceptChanges. An
        /// entry stays even if the value is later set back, so HasChanges remains true.
        /// </summary>
        private readonly Dictionary<string, object> _acceptedValues = new Dictionary<string, object>();
        private List<ValidationResult> _errors = new List<ValidationResult>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected TrackedModelWrapper(T model) : base(model)
        {
            // No handler can be attached yet, so this only seeds the error list for HasErrors and
            // GetErrors.
            Validate();
        }

        public bool HasChanges
        {
            get { return _acceptedValues.Count > 0; }
        }

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        public bool IsValid
        {
            get { return !HasErrors; }
        }

        /// <summary>
        /// Precondition: T has a public property named as the calling wrapper property; otherwise
        /// GetProperty gives null and the call throws.
        /// </summary>
        protected TValue GetValue<TValue>([CallerMemberName] string propertyName = null)
        {
            return (TValue)typeof(T).GetProperty(propertyName).GetValue(Model);
        }

        protected void SetValue<TValue>(TValue value, [CallerMemberName] string propertyName = null)
        {
            TValue current = GetValue<TValue>(propertyName);
            if (Equals(current, value))
            {
                return;
            }

            // Only the first original is stored. For example, A set to B then C keeps A, so
            // RejectChanges restores A.
            if (!_acceptedValues.ContainsKey(propertyName))
            {
                _acceptedValues.Add(propertyName, current);
            }

            typeof(T).GetProperty(propertyName).SetValue(Model, value);
            OnPropertyChanged(propertyName);
            Validate();
        }

        public void AcceptChanges()
        {
            _acceptedValues.Clear();
        }

        public void RejectChanges()
        {
            foreach (KeyValuePair<string, object> accepted in _acceptedValues)
            {
                typeof(T).GetProperty(accepted.Key).SetValue(Model, accepted.Value);
            }

            _acceptedValues.Clear();
            // An empty name tells bindings that every property may have changed.
            OnPropertyChanged(string.Empty);
            Validate();
        }

        public IEnumerable GetErrors(string propertyName)
        {
            return _errors.Where(x => x.MemberNames.Contains(propertyName)).Select(x => x.ErrorMessage);
        }

        private void Validate()
        {
            var errors = new List<ValidationResult>();
            Validator.TryValidateObject(this, new ValidationContext(this), errors, true);

            // Names in the old or the new errors each get an event, so a property whose error just
            // cleared is told too.
            List<string> changedNames = _errors.Concat(errors).SelectMany(x => x.MemberNames).Distinct().ToList();
            _errors = errors;
            foreach (string name in changedNames)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(name));
            }
        }
    }
}
