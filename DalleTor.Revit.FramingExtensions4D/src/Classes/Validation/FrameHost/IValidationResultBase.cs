/*
 * Row contract for a validation result: the element, a message, a category, read-only name and id
 * text, and a UI selection flag, with property change notifications.
 */
using System.ComponentModel;

using CsvHelper.Configuration.Attributes;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Validation.FrameHost
{
    public interface IValidationResultBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The element is kept out of designer serialization and, through CsvHelper's Ignore, out
        /// of CSV mapping.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Ignore]
        Element Element { get; set; }
        
        string Message { get; set; }

        string Category { get; set; }

        string ElementName { get; }

        string ElementId { get; }

        bool IsSelectedInUI { get; set; }
    }
}
