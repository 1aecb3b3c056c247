namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    using DalleTor.Revit.FramingExtensions4D.Classes.Mark;

    /// <summary>
    /// Bindable rule parameter metadata with change notification through INotifyPropertyChanged. It
    /// holds a tag, group and display names, visibility and a StudType.
    /// </summary>
    public interface IRuleParameterExtendedProvider : INotifyPropertyChanged
    {
        string TAG { get; set; }

        string GroupName { get; set; }

        string DisplayName { get; set; }

        bool IsVisible { get; set; }

        StudType StudsType { get; set; }
    }
}
