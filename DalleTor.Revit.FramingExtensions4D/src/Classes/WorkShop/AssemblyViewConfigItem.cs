using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    /// <summary>
    /// One view of an assembly configuration: the kind of assembly view to make and its name.
    /// </summary>
    public class AssemblyViewConfigItem : ViewConfigItem, INotifyPropertyChanged
    {
        public RevitAssemblyViewType AssemblieViewType { get; set; } = RevitAssemblyViewType.Invalid;

        public string ViewName { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the bindings that the item's tagging template changed.
        /// </summary>
        public void NotifyTaggingPropertyChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TaggingTemplate"));
        }
    }
}
