// Stand-in for Revit's API (RevitAPI.dll): opening a project file. A project file can't be read here: the document opened is empty.
using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Document OpenDocumentFile(string fileName)
        {
            return new Document { PathName = fileName, Title = Path.GetFileNameWithoutExtension(fileName), Application = this };
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public bool Close(bool saveModified)
        {
            return true;
        }
    }
}
