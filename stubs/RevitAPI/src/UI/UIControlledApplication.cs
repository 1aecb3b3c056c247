// Stand-in for Revit's API (RevitAPIUI.dll): the UI application an add-in gets at start-up.
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        public UIControlledApplication()
        {
            ControlledApplication = new ControlledApplication();
        }

        public ControlledApplication ControlledApplication { get; }
    }
}
