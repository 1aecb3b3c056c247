// Stand-in for Revit's API (RevitAPI.dll): the running Revit application and its shared-parameter file.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public string VersionNumber { get; set; } = "2021";
        public string VersionName { get; set; } = "Autodesk Revit 2021";
        public string Language { get; set; } = "English_USA";

        /// <summary>Revit's shortest allowed curve, in feet.</summary>
        public double ShortCurveTolerance
        {
            get { return 1.0 / 256.0; }
        }

        public string SharedParametersFilename { get; set; } = "";

        /// <summary>Null when the file is not there.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            return File.Exists(SharedParametersFilename) ? new DefinitionFile(SharedParametersFilename) : null;
        }

        private IDictionary<string, string> _libraryPaths = new Dictionary<string, string>();

        /// <summary>
        /// Returns a copy, as Revit does; the Load Family dialog opens in the first path.
        /// </summary>
        public IDictionary<string, string> GetLibraryPaths()
        {
            return new Dictionary<string, string>(_libraryPaths);
        }

        public void SetLibraryPaths(IDictionary<string, string> paths)
        {
            _libraryPaths = new Dictionary<string, string>(paths);
        }

        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;
    }
}
