// Stand-in for Revit as the host program: reads an add-in manifest, loads the add-in, calls OnStartup and prints the ribbon it built; given a command class, or a manifest of a command, runs the command on a stand-in document.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.WriteLine("Usage: RevitHost <manifest.addin> [<command class>]");
                return 2;
            }

            // A command's manifest puts it under External Tools; Revit runs it when it is clicked.
            XElement command = XDocument.Load(args[0]).Root.Elements("AddIn").FirstOrDefault(e => (string)e.Attribute("Type") == "Command");
            if (command != null)
            {
                Console.WriteLine("External Tools: " + (string)command.Element("Text"));
                return RunCommand(LoadAssembly(args[0], command), (string)command.Element("FullClassName"));
            }

            var application = new UIControlledApplication();
            Assembly addIn = StartUp(args[0], application);
            if (addIn == null)
                return 1;
            PrintRibbon(application);
            return args.Length == 2 ? RunCommand(addIn, args[1]) : 0;
        }

        /// <summary>
        /// Loads the manifest's application add-in and calls its OnStartup; null when it fails.
        /// </summary>
        public static Assembly StartUp(string manifestPath, UIControlledApplication application)
        {
            XElement addInElement = XDocument.Load(manifestPath).Root.Elements("AddIn").First(e => (string)e.Attribute("Type") == "Application");
            Assembly assembly = LoadAssembly(manifestPath, addInElement);
            var startUp = (IExternalApplication)assembly.CreateInstance((string)addInElement.Element("FullClassName"));
            Result result = startUp.OnStartup(application);
            Console.WriteLine("OnStartup: " + result);
            return result == Result.Succeeded ? assembly : null;
        }

        /// <summary>
        /// Loads the add-in's assembly, named in the manifest beside it.
        /// </summary>
        public static Assembly LoadAssembly(string manifestPath, XElement addInElement)
        {
            return Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifestPath)), (string)addInElement.Element("Assembly")));
        }

        public static void PrintRibbon(UIControlledApplication application)
        {
            foreach (string tab in application.RibbonTabs)
            {
                Console.WriteLine("Tab: " + tab);
                foreach (RibbonPanel panel in application.GetRibbonPanels(tab))
                {
                    Console.WriteLine("  Panel: " + panel.Title + " (" + panel.Name + ")" + (panel.Visible ? "" : " hidden"));
                    foreach (RibbonItem item in panel.GetItems())
                    {
                        Console.WriteLine("    " + item.GetType().Name + ": " + item.ItemText);
                        if (item is PulldownButton pulldown)
                        {
                            foreach (PushButton button in pulldown.Layout)
                            {
                                Console.WriteLine(button == null
                                    ? "      ----"
                                    : "      " + button.ItemText + " [" + button.ClassName + "] " + button.ToolTip);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the command's Execute on a stand-in document holding one level, and tells whether
        /// the document changed.
        /// </summary>
        public static int RunCommand(Assembly addIn, string className)
        {
            var document = new Document();
            document.AddElement(new Level { Name = "Level 1" });
            int elementsBefore = new FilteredElementCollector(document).GetElementCount();

            var uiApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            uiApplication.OpenDocument(document);

            var command = (IExternalCommand)addIn.CreateInstance(className);
            string message = "";
            Result result = command.Execute(new ExternalCommandData { Application = uiApplication }, ref message, new ElementSet());

            Console.WriteLine("Execute " + className + ": " + result + (string.IsNullOrEmpty(message) ? "" : " (" + message + ")"));
            int elementsAfter = new FilteredElementCollector(document).GetElementCount();
            Console.WriteLine(elementsAfter == elementsBefore ? "Document unchanged" : "Document changed: " + (elementsAfter - elementsBefore) + " elements");
            return 0;
        }
    }
}
