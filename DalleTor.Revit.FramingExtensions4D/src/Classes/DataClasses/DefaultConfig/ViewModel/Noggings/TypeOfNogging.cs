/*
 * Tells whether a nogging row is main or secondary.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    public enum TypeOfNogging
    {
        MainNogging = 0,
        SecondaryNogging = 1
    }
}
