// Stand-in for Revit's API (RevitAPIUI.dll): posting one of Revit's own commands, which Revit runs once the add-in's command ends; there is no Revit UI here to run it.
namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        LoadShapes,
    }

    public class RevitCommandId
    {
        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand)
        {
            return new RevitCommandId();
        }
    }

    public partial class UIApplication
    {
        public void PostCommand(RevitCommandId commandId)
        {
        }
    }
}
