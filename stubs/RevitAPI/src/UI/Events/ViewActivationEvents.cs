// Stand-in for Revit's API (RevitAPIUI.dll): the views of a view activation.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Events
{
    public partial class ViewActivatingEventArgs
    {
        public View CurrentActiveView { get; set; }
        public View NewActiveView { get; set; }
    }

    public partial class ViewActivatedEventArgs
    {
        public View PreviousActiveView { get; set; }
        public View CurrentActiveView { get; set; }
    }
}
