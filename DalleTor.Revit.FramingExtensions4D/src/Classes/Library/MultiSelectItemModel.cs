/*
 * A selectable list row with a display name, an optional group name and a read-only flag.
 * DisplayName and IsReadOnly raise change notification. These three properties carry XmlIgnore, so
 * XmlSerializer skips them and writes only what the base class exposes.
 */
using DalleTor.Wpf.Extensions.Base;
using System.Xml.Serialization;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class MultiSelectItemModel<T> : SelectItemModel<T> 
    {
        private string _displayName;

        private bool _isReadOnly;

        /// <summary>
        /// A public parameterless constructor lets XmlSerializer create rows.
        /// </summary>
        public MultiSelectItemModel()
        {
        }

        [XmlIgnore]
        public virtual string DisplayName
        {
            get => _displayName;
            set
            {
                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        [XmlIgnore]
        public string GroupName { get; set; }

        [XmlIgnore]
        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                _isReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        public MultiSelectItemModel(bool isSelected, string displayName, T item) : base(item, isSelected)
        {
            IsSelected = isSelected;
            DisplayName = displayName;
        }

        /// <summary>
        /// Used for two-level catalogues, where groupName is the parent folder name.
        /// </summary>
        public MultiSelectItemModel(bool isSelected, string displayName, T item, string groupName) : base(item, isSelected)
        {
            IsSelected = isSelected;
            DisplayName = displayName;
            GroupName = groupName;
        }

        
        public MultiSelectItemModel(ref bool isSelected, string displayName, T item) : base(item, isSelected)
        {
            IsSelected = isSelected;
            DisplayName = displayName;
        }
    }
}
