namespace DalleTor.Revit.SmartWalls.UI.ModelessMenu.Commands
{
    /// <summary>
    /// The menu commands run Core as the ribbon's commands do; Core.uiApp was set by the ribbon
    /// command that opened the menu.
    /// </summary>
    public partial class ModelessMenuCommandProvider
    {
        static ModelessMenuCommandProvider()
        {
            CoreActionRunner = action => new Core.Core { action = action }.Start();
        }
    }
}
