// Stand-in for Revit's API (RevitAPIUI.dll): posting one of Revit's own commands, which Revit runs once the add-in's command ends; the stand-in keeps what was posted.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        LoadShapes,
    }

    public class RevitCommandId
    {
        private RevitCommandId(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand) =>
            new RevitCommandId(postableCommand.ToString());
    }

    public partial class UIApplication
    {
        /// <summary>Stand-in's own way in: the commands posted, in order.</summary>
        public List<RevitCommandId> PostedCommands { get; } = new List<RevitCommandId>();

        public void PostCommand(RevitCommandId commandId) => PostedCommands.Add(commandId);
    }
}
