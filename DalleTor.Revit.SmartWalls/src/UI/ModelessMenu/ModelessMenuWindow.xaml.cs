/*
 * WPF window that lists the commands of an ActionCommandProvider as menu items. Clicking an item
 * runs its callback with the active UIDocument through TaskExecutor under the window's domain
 * name, and the window stays disabled until the callback finishes. An ElementViewControl bound to
 * the Revit application handles element visibility. DocumentIsAboutToChange restores hidden
 * elements, either directly when called from a Revit event or as a task when the window is
 * closing. The window also binds the Help command and scrolls its list three lines per wheel
 * notch.
 */
using DalleTor.CommonControls.Models.Commands;
using DalleTor.ElementExtentions;
using DalleTor.Revit.Extentions.BIDGUI.ElementViewController;
using DalleTor.Revit.SmartWalls.UI.ModelessMenu.Converters;
using DalleTor.Utilities.AppDomainUtils;
using DalleTor.Wpf.Controls.CustomControls.ToolTip;
using DalleTor.Wpf.Hack;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DalleTor.Revit.SmartWalls.UI.ModelessMenu
{
    /// <summary>
    /// Interaction logic for ModelessMenuWindow.xaml
    /// </summary>
    public partial class ModelessMenuWindow : Window
    {
        private bool _loaded;
        private string _modelessDomainName = "";
        /// <summary>
        /// The setter forwards the name to the element view controller. In the constructor the
        /// controller receives an empty name, because an object initializer assigns this property
        /// only after the constructor has run.
        /// </summary>
        public string ModelessDomainName { get { return _modelessDomainName; } set { _modelessDomainName = value; if (_elementViewController != null) { _elementViewController.ModelessDomainName = value; } } }
        private List<Control> _managerMenuItems = new List<Control>();

        /// <summary>
        /// DataContext is the window itself, so markup bindings resolve against this list.
        /// </summary>
        public List<Control> ManagerMenuItems { get { return _managerMenuItems; } set { _managerMenuItems = value; } }

        private DocumentContainer _docH;
        private ElementViewControl _elementViewController;

        public ModelessMenuWindow(UIApplication uiApp, ActionCommandProvider commandProvider)
        {

            PreloadHack.Load();

            Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/DalleTor.Revit.SmartWalls;component/Resources/Smart Walls icon 16x16.png", UriKind.RelativeOrAbsolute));

            _docH = new DocumentContainer(uiApp);
            // Created before InitializeComponent, so it exists before the markup is loaded.
            _elementViewController = new ElementViewControl(_docH) { FormDialogType = DalleTor.Global.FormDialogType.Modeless, ModelessDomainName = ModelessDomainName, UnhideOnIsolate = false, UnhideCategoriesOnly = true };

            InitializeComponent();
            // Must follow InitializeComponent, because it reads listViewCommands, which is created
            // from the markup.
            InitMenuItems(commandProvider);
            DataContext = this;

            // Help can always execute and opens the URL returned by ConfigAppDomain.GetHelpUrl.
            CommandBinding HelpCommand = new CommandBinding(ApplicationCommands.Help);
            HelpCommand.CanExecute += (sender, e) =>
            {
                e.CanExecute = true;
            };
            HelpCommand.Executed += (sender, e) =>
            {
                Ac.Gui.Controls.HttpLinkLauncher.OpenLink(ConfigAppDomain.GetHelpUrl(""));
                e.Handled = true;
            };
            CommandBindings.Add(HelpCommand);
        }

        /// <summary>
        /// True is passed from the Revit event handlers, where elements are restored directly.
        /// False is passed from Window_Closing, where the restore goes through a task. Exceptions
        /// are ignored.
        /// </summary>
        public void DocumentIsAboutToChange(bool callingFromRevitEvent)
        {
            //If window is still visible when document changed, there are chances that some vm's will be called afterwards and cause Revit crash. 

            try
            {
                if (callingFromRevitEvent)
                {
                    _elementViewController.UnhideHiddenElementsWithoutTask();
                }
                else
                {
                    _elementViewController.UnhideHiddenElementsWithTask();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Moves three lines per wheel event whatever the size of Delta. Setting Handled stops the
        /// default scrolling.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;

            if (e.Delta > 0)
            {
                scrollViewer.LineUp();
                scrollViewer.LineUp();
                scrollViewer.LineUp();
            }
            else
            {
                scrollViewer.LineDown();
                scrollViewer.LineDown();
                scrollViewer.LineDown();
            }
            e.Handled = true;
        }

        /// <summary>
        /// One width binding to listViewCommands.ActualWidth, passed through the converter, is
        /// shared by all items. A separator always comes first. For example, commands A,
        /// "--Separator--", B give Separator, A, Separator, B.
        /// </summary>
        private void InitMenuItems(ActionCommandProvider commandProvider)
        {
            Binding widthBinding = new Binding("ActualWidth");
            widthBinding.Mode = BindingMode.OneWay;
            widthBinding.Source = listViewCommands;
            widthBinding.Converter = new ActualWidthCalculate();

            // Negative left and right padding is applied to every menu item.
            Thickness defaultThickness = new Thickness(-20, 3, -45, 3);

            ManagerMenuItems.Add(new Separator());

            foreach (var command in commandProvider.Commands)
            {
                if (command.Name == "--Separator--")
                {
                    Separator separator = new Separator();
                    separator.SetBinding(WidthProperty, widthBinding);
                    ManagerMenuItems.Add(separator);
                    continue;
                }

                AddMenuItem(command, defaultThickness, widthBinding);

            }

            _loaded = true;
        }

        /// <summary>
        /// The click handler captures this command's callback, so each item launches its own
        /// command.
        /// </summary>
        private void AddMenuItem(ActionCommandItem command, Thickness defaultThickness, Binding widthBinding)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Name = command.Name;
            menuItem.Header = command.DisplayName;
            menuItem.ToolTip = new CustomTooltip(command.DisplayName, command.Tooltip);
            menuItem.Padding = defaultThickness;
            menuItem.SetBinding(WidthProperty, widthBinding);
            menuItem.Icon = command.Icon;
            menuItem.Click += (s, e) => { LaunchCommand(command.CommandActionCallback); };
            ManagerMenuItems.Add(menuItem);
        }

        /// <summary>
        /// A null callback is ignored. The window is disabled and re-enabled in finally, even if
        /// the command throws. The active UIDocument is read when the task runs, not when the item
        /// is clicked.
        /// </summary>
        private void LaunchCommand(Action<UIDocument> command)
        {
            if (command != null)
            {
                IsEnabled = false;

                DalleTor.Common.Excecutors.AppDomainBasedStatic.TaskExecutor.ExecuteTaskModalOrModless(() =>
                {
                    try
                    {
                        command(_docH.ActiveUiDocument);
                    }
                    finally
                    {
                        IsEnabled = true;
                    }
                }, ModelessDomainName);
            }
        }

        /// <summary>
        /// Restores hidden elements through the task path before the window closes. Errors are
        /// ignored.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                DocumentIsAboutToChange(false);
            }
            catch
            { }
        }

        private void listViewCommands_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
