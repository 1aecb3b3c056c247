/*
 * SetAsFirst puts a given path first, and Remove takes no argument.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public interface ILibraryPathManager
    {
        void SetAsFirst(string path);

        void Remove();
    }
}
