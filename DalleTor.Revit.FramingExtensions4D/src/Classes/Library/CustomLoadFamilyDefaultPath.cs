using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    /// <summary>
    /// Makes a folder the first of Revit's library paths, where the Load Family dialog opens, and
    /// takes it away again.
    /// </summary>
    public class CustomLoadFamilyDefaultPath : ILibraryPathManager
    {
        private const string TemporaryLibraryName = "Framing Library";

        private readonly Application _application;

        public CustomLoadFamilyDefaultPath(Application application)
        {
            _application = application;
        }

        public void SetAsFirst(string path)
        {
            var paths = new Dictionary<string, string> { { TemporaryLibraryName, path } };
            foreach (var pair in _application.GetLibraryPaths())
            {
                if (pair.Key != TemporaryLibraryName)
                {
                    paths.Add(pair.Key, pair.Value);
                }
            }

            _application.SetLibraryPaths(paths);
        }

        /// <summary>
        /// Removes the folder SetAsFirst added; the other library paths stay.
        /// </summary>
        public void Remove()
        {
            IDictionary<string, string> paths = _application.GetLibraryPaths();
            if (paths.Remove(TemporaryLibraryName))
            {
                _application.SetLibraryPaths(paths);
            }
        }
    }
}
