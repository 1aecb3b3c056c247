using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DalleTor.Wpf.Extensions.Base
{
    /// <summary>
    /// Base of dialog view models. The view adds the messages of its input errors (values that
    /// could not be converted) to UiErrors, so commands can stay disabled while any remain; every
    /// change of that list is reported as a change of UiErrors.
    /// </summary>
    public abstract class ViewModelBaseWithUIValidation : INotifyPropertyChanged
    {
        protected ObservableCollection<string> _uiErrors;

        private ViewModelResult _vmResult;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by CloseView with the dialog result; the view closes itself on it.
        /// </summary>
        public event Action<bool> Close;

        protected ViewModelBaseWithUIValidation()
        {
            UiErrors = new ObservableCollection<string>();
        }

        /// <summary>
        /// Gets or sets the messages of the input errors the view reports.
        /// </summary>
        public ObservableCollection<string> UiErrors
        {
            get { return _uiErrors; }
            set
            {
                if (_uiErrors != null)
                {
                    _uiErrors.CollectionChanged -= UiErrors_CollectionChanged;
                }

                SetProperty(ref _uiErrors, value, nameof(UiErrors));

                if (_uiErrors != null)
                {
                    _uiErrors.CollectionChanged += UiErrors_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets how the dialog was left.
        /// </summary>
        public ViewModelResult VmResult
        {
            get { return _vmResult; }
            set { SetProperty(ref _vmResult, value, nameof(VmResult)); }
        }

        /// <summary>
        /// Called by the view once it has loaded.
        /// </summary>
        public virtual void ViewLoaded()
        {
        }

        /// <summary>
        /// Determines if the view can be closed.
        /// </summary>
        public virtual bool CanClose(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Asks the view to close with the given dialog result.
        /// </summary>
        protected void CloseView(bool result)
        {
            Close?.Invoke(result);
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged if the value differs.
        /// </summary>
        /// <returns>True if the value changed</returns>
        protected bool SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void UiErrors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(UiErrors));
        }
    }
}
