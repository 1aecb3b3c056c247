using System;
using System.Collections.Generic;
using System.Drawing;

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
    [Serializable]
    public class DockableMenuItem
    {
        public DockableMenuItem(string id, string text, string assemblyPath, string className)
            : this(id, text, assemblyPath, className, null)
        {
        }

        public DockableMenuItem(string id, string text, string assemblyPath, string className, Bitmap image)
        {
            Id = id;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
            Image = image;
        }

        public string Id { get; }
        public string Text { get; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public Bitmap Image { get; }
        public string ToolTip { get; set; }
    }
}
