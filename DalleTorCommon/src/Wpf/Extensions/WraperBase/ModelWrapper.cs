using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DalleTor.Wpf.Extensions.WraperBase
{
    /// <summary>
    /// Wraps a model for editing. Edited values are kept in the wrapper, keyed by the model's
    /// property name, and the model keeps the original values until AcceptChanges writes the
    /// edits into it. Errors of Validate are reported through INotifyDataErrorInfo.
    /// </summary>
    public abstract class ModelWrapper<T> : INotifyPropertyChanged, INotifyDataErrorInfo, IValidatableObject
    {
        private readonly Dictionary<string, object> _changedValues = new Dictionary<string, object>();
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Gets the wrapped model
        /// </summary>
        public T Model { get; }

        /// <summary>
        /// Determines if any value was edited since the last AcceptChanges
        /// </summary>
        public bool IsChanged
        {
            get { return _changedValues.Count > 0; }
        }

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        protected ModelWrapper(T model)
        {
            Model = model;
        }

        /// <summary>
        /// Gets the edited value of the model property, or the model's own value if it was not
        /// edited.
        /// </summary>
        protected TValue GetValue<TValue>([CallerMemberName] string propertyName = null)
        {
            if (_changedValues.TryGetValue(propertyName, out object value))
            {
                return (TValue)value;
            }

            return GetOriginalValue<TValue>(propertyName);
        }

        /// <summary>
        /// Keeps the value as the edit of the model property; setting it back to the model's
        /// value drops the edit. Validates the wrapper afterwards.
        /// </summary>
        protected void SetValue<TValue>(TValue value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(GetValue<TValue>(propertyName), value))
            {
                return;
            }

            if (Equals(GetOriginalValue<TValue>(propertyName), value))
            {
                _changedValues.Remove(propertyName);
            }
            else
            {
                _changedValues[propertyName] = value;
            }

            OnPropertyChanged(propertyName);
            OnPropertyChanged(propertyName + "IsChanged");
            OnPropertyChanged(nameof(IsChanged));
            Validate();
        }

        /// <summary>
        /// Gets the model's value of the property, as it was before the edits
        /// </summary>
        protected TValue GetOriginalValue<TValue>(string propertyName)
        {
            return (TValue)typeof(T).GetProperty(propertyName).GetValue(Model);
        }

        /// <summary>
        /// Determines if the property was edited
        /// </summary>
        protected bool GetIsChanged(string propertyName)
        {
            return _changedValues.ContainsKey(propertyName);
        }

        /// <summary>
        /// Writes the edited values into the model, which makes them the original values.
        /// </summary>
        public void AcceptChanges()
        {
            foreach (KeyValuePair<string, object> changedValue in _changedValues)
            {
                typeof(T).GetProperty(changedValue.Key).SetValue(Model, changedValue.Value);
            }

            _changedValues.Clear();
            // All properties: values, originals and change flags.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Validates the wrapper's annotated properties and Validate(ValidationContext), and
        /// replaces the reported errors with the result.
        /// </summary>
        protected void Validate()
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(this, new ValidationContext(this), results, true);

            List<string> propertyNames = _errors.Keys.ToList();
            _errors.Clear();

            foreach (ValidationResult result in results)
            {
                foreach (string memberName in result.MemberNames.DefaultIfEmpty(string.Empty))
                {
                    if (!_errors.ContainsKey(memberName))
                    {
                        _errors.Add(memberName, new List<string>());
                        propertyNames.Add(memberName);
                    }

                    _errors[memberName].Add(result.ErrorMessage);
                }
            }

            foreach (string propertyName in propertyNames.Distinct())
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gives the errors of the whole model; none by default.
        /// </summary>
        public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            yield break;
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (_errors.TryGetValue(propertyName ?? string.Empty, out List<string> errors))
            {
                return errors;
            }

            return Enumerable.Empty<string>();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
