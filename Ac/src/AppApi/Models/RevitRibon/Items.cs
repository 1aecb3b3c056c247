/*
 * Ribbon layout as plain data: a Panel lists its items in order, and a DropDownButton lists its
 * own. MenuCreator walks these lists to build the Revit ribbon, then stores the panel and
 * pull-downs it made in CreatedPanel and CreatedButton.
 */
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Revit.UI;

namespace Ac.AppApi.Models.RevitRibon
{
    /// <summary>
    /// An entry of a ribbon panel or pull-down.
    /// </summary>
    public abstract class Item
    {
    }

    public class Separator : Item
    {
    }

    /// <summary>
    /// A push button that runs the command class of the assembly.
    /// </summary>
    public class Command : Item
    {
        /// <summary>
        /// Leaves Image null; unlike the other values, Image and ToolTip have setters and can be
        /// filled in later.
        /// </summary>
        public Command(string id, string text, string assemblyPath, string className)
            : this(id, text, assemblyPath, className, null)
        {
        }

        public Command(string id, string text, string assemblyPath, string className, Bitmap image)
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
        /// <summary>
        /// MenuCreator uses this one bitmap as both the small and the large image of the button.
        /// </summary>
        public Bitmap Image { get; set; }
        public string ToolTip { get; set; }
    }

    public class DropDownButton : Item
    {
        public DropDownButton(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public Bitmap Image { get; set; }
        /// <summary>
        /// MenuCreator adds only the commands and separators listed here; a nested DropDownButton
        /// is passed over.
        /// </summary>
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>
        /// The pull-down MenuCreator built.
        /// </summary>
        public PulldownButton CreatedButton { get; set; }
    }

    public class Panel
    {
        public Panel(string id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// MenuCreator looks the panel up on the tab by Id, so panels with the same Id reuse one
        /// Revit panel; Name becomes its title.
        /// </summary>
        public string Id { get; }
        public string Name { get; }
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>
        /// The ribbon panel MenuCreator built.
        /// </summary>
        public RibbonPanel CreatedPanel { get; set; }
    }
}
