/*
 * Holds a Revit Document in a settable property, set through the constructor or later; the
 * parameterless constructor leaves it null.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Forms
{
    public class WPF_DOC_HACk
    {
        private Document _projectDocument;

        public Document ProjectDocument { get => _projectDocument; set => _projectDocument = value; }

        public WPF_DOC_HACk()
        { }

        public WPF_DOC_HACk(Document projectDocument)
        {
            ProjectDocument = projectDocument;
        }
    }
}
