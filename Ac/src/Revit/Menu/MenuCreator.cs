using System.Linq;
using Ac.AppApi.Models.RevitRibon;
using Autodesk.Revit.UI;

namespace Ac.Revit.Menu
{
    /// <summary>
    /// Builds the ribbon of a menu model: the tab, the panel, its pull-downs with their push
    /// buttons and separators.
    /// </summary>
    public static class MenuCreator
    {
        /// <summary>
        /// The tab is made if the ribbon has none of that name; CreatedPanel and each pull-down's
        /// CreatedButton are set.
        /// </summary>
        public static void Create(UIControlledApplication application, Panel panel, string tabName)
        {
            try
            {
                application.CreateRibbonTab(tabName);
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
                // The tab is shared with the other components of the package.
            }

            panel.CreatedPanel = application.GetRibbonPanels(tabName).FirstOrDefault(p => p.Name == panel.Id)
                                 ?? application.CreateRibbonPanel(tabName, panel.Id);
            panel.CreatedPanel.Title = panel.Name;

            foreach (Item item in panel.Items)
            {
                if (item is DropDownButton dropDown)
                {
                    var data = new PulldownButtonData(dropDown.Id, dropDown.Name) { Image = dropDown.Image, LargeImage = dropDown.Image };
                    dropDown.CreatedButton = (PulldownButton)panel.CreatedPanel.AddItem(data);
                    foreach (Item dropDownItem in dropDown.Items)
                    {
                        if (dropDownItem is Command command)
                            dropDown.CreatedButton.AddPushButton(ButtonData(command));
                        else if (dropDownItem is Separator)
                            dropDown.CreatedButton.AddSeparator();
                    }
                }
                else if (item is Command command)
                {
                    panel.CreatedPanel.AddItem(ButtonData(command));
                }
                else if (item is Separator)
                {
                    panel.CreatedPanel.AddSeparator();
                }
            }
        }

        private static PushButtonData ButtonData(Command command)
        {
            return new PushButtonData(command.Id, command.Text, command.AssemblyPath, command.ClassName)
            {
                ToolTip = command.ToolTip,
                Image = command.Image,
                LargeImage = command.Image,
            };
        }
    }
}
