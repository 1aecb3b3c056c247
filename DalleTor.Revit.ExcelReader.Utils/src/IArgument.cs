/*
 * Declares a read-only value of type T. With no access modifier, the interface is internal to its
 * assembly.
 */
namespace DalleTor.Revit.ExcelReader.Utils
{
    interface IArgument<T>
    {
        T Value { get; }
    }
}
