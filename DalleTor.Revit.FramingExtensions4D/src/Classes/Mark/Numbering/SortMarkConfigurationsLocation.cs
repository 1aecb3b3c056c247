/*
 * Which folder sort mark configurations come from: the tool's folder or the user's folder.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark.Numbering
{
    public enum SortMarkConfigurationsLocation
    {
        SortMarkToolFolder,

        UserSortMarkFolder,
    }
}
