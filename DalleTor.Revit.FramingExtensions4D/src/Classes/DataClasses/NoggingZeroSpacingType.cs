/*
 * Side for zero nogging spacing: None, Left or Right.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    public enum NoggingZeroSpacingType
    {
        None = 0,
        Left, // 1
        Right // 2
    }
}
