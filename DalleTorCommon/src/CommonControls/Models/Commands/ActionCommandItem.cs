using System;
using Autodesk.Revit.UI;

namespace DalleTor.CommonControls.Models.Commands
{
    /// <summary>
    /// One entry of a command menu: what it shows and the action it runs on the active document.
    /// The name "--Separator--" marks a separator instead of a command.
    /// </summary>
    public class ActionCommandItem
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Tooltip { get; set; }
        public object Icon { get; set; }
        public Action<UIDocument> CommandActionCallback { get; set; }
    }
}
