// Stand-in for Revit's API (RevitAPI.dll): the add-in's application at start-up; keeps the library paths in memory.
using System.Collections.Generic;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        private IDictionary<string, string> _libraryPaths = new Dictionary<string, string>();

        /// <summary>
        /// Returns a copy, as Revit does: changes count only once passed to SetLibraryPaths.
        /// </summary>
        public IDictionary<string, string> GetLibraryPaths()
        {
            return new Dictionary<string, string>(_libraryPaths);
        }

        public void SetLibraryPaths(IDictionary<string, string> paths)
        {
            _libraryPaths = new Dictionary<string, string>(paths);
        }
    }
}
