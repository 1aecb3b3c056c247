using System.ComponentModel;

namespace DalleTor.Common.Model
{
    /// <summary>
    /// A value shown in a list: its key, the name shown, and whether it is checked.
    /// </summary>
    public class DisplayModel<T> : INotifyPropertyChanged
    {
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the key of the value
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Gets the key of the value, under the name the framing library reads
        /// </summary>
        public string Id
        {
            get { return Guid; }
        }

        /// <summary>
        /// Gets the name shown
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the shown value
        /// </summary>
        public T Value { get; }

        /// <summary>
        /// Gets or sets if the value is checked
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value, nameof(IsSelected)); }
        }

        protected DisplayModel()
        {
        }

        public DisplayModel(string guid, string name, T value)
        {
            Guid = guid;
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged if the value differs.
        /// </summary>
        protected bool SetProperty<TValue>(ref TValue field, TValue value, string propertyName)
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}

namespace DalleTor.Common.Model
{
    /// <summary>
    /// A value shown in a list by its key and name alone.
    /// </summary>
    public class DisplayModel : DisplayModel<string>
    {
        public DisplayModel()
        {
        }

        public DisplayModel(string guid, string name) : base(guid, name, guid)
        {
        }
    }
}
