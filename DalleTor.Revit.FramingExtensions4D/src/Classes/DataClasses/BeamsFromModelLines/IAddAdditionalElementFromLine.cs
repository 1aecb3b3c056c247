/*
 * Adds one element from a start-end segment and its line.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    public interface IAddAdditionalElementFromLine
    {
        void Add(StartEndSegmentAndLine line);
    }
}
