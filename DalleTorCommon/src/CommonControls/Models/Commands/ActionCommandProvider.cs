using System.Collections.Generic;

namespace DalleTor.CommonControls.Models.Commands
{
    /// <summary>
    /// The commands of a menu, in the order the menu shows them.
    /// </summary>
    public class ActionCommandProvider
    {
        public List<ActionCommandItem> Commands { get; } = new List<ActionCommandItem>();
    }
}
