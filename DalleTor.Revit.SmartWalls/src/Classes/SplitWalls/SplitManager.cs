using DalleTor.ElementExtentions;

namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// Split actions on the walls of the document.
    /// </summary>
    public partial class SplitManager
    {
        private readonly DocumentContainer _docH;

        public SplitManager(DocumentContainer docH)
        {
            _docH = docH;
        }
    }
}
