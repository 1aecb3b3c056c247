/*
 * Contract that returns the start segment line for a block, for a given document and frame.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.AdditionalVerticalBlock
{
    using Autodesk.Revit.DB;

    public interface IVerticalBlock
    {
        Line GetStartSegmentLine(Document doc, TotalFrame frame);
    }
}
