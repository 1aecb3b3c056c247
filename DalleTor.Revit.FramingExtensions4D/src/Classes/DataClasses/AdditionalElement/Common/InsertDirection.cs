/*
 * Insert side, Left (0) or Right (1), with captions under column-name keys.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Common
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum InsertDirection
    {
        [Localized("columnNameLeft", "Left")]
        Left = 0,
        [Localized("columnNameRight", "Right")]
        Right = 1
    }
}
