using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes
{
    /// <summary>
    /// One entry of a framing error report: its kind, the element it concerns and the message.
    /// </summary>
    public class AssemblyErrorLogItemFraming
    {
        public AssemblyErrorLogItemFraming(ReportItemType itemType, ElementId elementId, string message)
        {
            ItemType = itemType;
            ElementId = elementId;
            Message = message;
        }

        public ReportItemType ItemType { get; }

        public ElementId ElementId { get; }

        public string Message { get; }

        public override string ToString()
        {
            return $"{ItemType} [{ElementId?.IntegerValue}]: {Message}";
        }
    }
}
