/*
 * Kinds of stored parameter value used by the form converters; Invalid is 0, the default.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.Converters
{
    public enum StorageEnum
    {
        Invalid = 0,
        Integer = 1,
        Double = 2,
        Number = 3,
        Text = 4,
        URL = 5,
        Boolean = 6,
        DoubleOrString = 7,
        Filter = 8
    }
}
