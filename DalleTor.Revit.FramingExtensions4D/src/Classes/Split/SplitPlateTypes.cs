/*
 * Whether all plates are split or only the one with a given number.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Split
{
    public enum SplitPlateTypes
    {
        All,
        OneWithNumber,
    }
}
