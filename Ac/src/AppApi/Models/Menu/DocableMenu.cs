using System;
using System.Collections.Generic;
using System.Drawing;
using Ac.AppApi.Models.RevitRibon;

namespace Ac.AppApi.Models.Menu
{
    /// <summary>
    /// The menu an add-in shows in the dock: groups of items.
    /// </summary>
    [Serializable]
    public class DocableMenu
    {
        public List<DocableMenuGroup> MenuGroups { get; } = new List<DocableMenuGroup>();
    }

    [Serializable]
    public class DocableMenuGroup
    {
        public DocableMenuGroupDefinition Definition { get; } = new DocableMenuGroupDefinition();
        public List<DockableMenuItem> MenuItems { get; } = new List<DockableMenuItem>();
    }

    [Serializable]
    public class DocableMenuGroupDefinition
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// An item that runs the command class of the assembly, as a ribbon button does.
    /// </summary>
    public class DockableMenuItem : Command
    {
        public DockableMenuItem(string id, string text, string assemblyPath, string className)
            : base(id, text, assemblyPath, className)
        {
        }

        public DockableMenuItem(string id, string text, string assemblyPath, string className, Bitmap image)
            : base(id, text, assemblyPath, className, image)
        {
        }
    }
}
