/*
 * A configurable naming part with a GUID, prefix, suffix, display name and selection flags, which
 * reads its value from a Revit element.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingItem
{
    using System.ComponentModel;

    using Autodesk.Revit.DB;

    /// <summary>
    /// Through INotifyPropertyChanged, bound UI can follow edits to these properties.
    /// </summary>
    public interface INamingItem : INotifyPropertyChanged
    {
        string GUID { get; set; }

        string Prefix { get; set; }

        string Suffix { get; set; }

        string DisplayName { get; set; }

        string ActualDisplayName { get; }

        bool IsSelected { get; set; }

        bool IsSelectedSelected { get; set; }
        string GetValue(Element element);
        bool IsValueEmpty(Element element);
    }
}
