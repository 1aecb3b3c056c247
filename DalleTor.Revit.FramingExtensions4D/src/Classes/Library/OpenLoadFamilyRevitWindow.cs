using Autodesk.Revit.UI;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    /// <summary>
    /// Opens Revit's own Load Family dialog, once the running command has ended.
    /// </summary>
    public class OpenLoadFamilyRevitWindow
    {
        private readonly UIApplication _uiApp;

        public OpenLoadFamilyRevitWindow(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        public void Open()
        {
            _uiApp.PostCommand(RevitCommandId.LookupPostableCommandId(PostableCommand.LoadShapes));
        }
    }
}
