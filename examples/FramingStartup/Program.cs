/*
 * Builds one framing tool definition, whose library location comes from the first argument, and
 * runs FramingStartupUtils.InitalizeAppDomain once for a metric and once for an imperial document.
 * After each run it prints the returned library path and the GLOBAL_PARAMETERS prefixes. It then
 * prints two ConfigAppDomain values. Last, after AssemblyErrorLoger.Init, it names six new views
 * of one document through ViewConfigItem and prints them, then the logged items.
 */
using System;
using Ac.Revit.FramingIntegration;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D;
using DalleTor.Revit.FramingExtensions4D.Classes.StartUp;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Utilities.AppDomainUtils;

namespace FramingStartup
{
    /// <summary>
    /// The framing library's example: on a stand-in document it runs the framing tool's start-up
    /// (user folders, library path, unit prefix) and names assembly views, and prints what it did.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no arguments, the library location is the relative name "Library".
            string library = args.Length > 0 ? args[0] : "Library";
            var tool = new FramingToolDefinition
            {
                DisplayName = "Framing Example",
                ParentFolderName = "DalleTor",
                ToolFolderName = "Framing Example",
                LibraryLocation = library,
                VersionMajor = 21
            };

            foreach (DisplayUnit units in new[] { DisplayUnit.METRIC, DisplayUnit.IMPERIAL })
            {
                // Each pass gets a fresh document with only its unit system set, and the prefixes
                // are read after the call, so they show what that call left.
                string libraryPath = FramingStartupUtils.InitalizeAppDomain(new Document { DisplayUnitSystem = units }, tool, tool);
                Console.WriteLine($"{units} document: library {libraryPath}, prefix {GLOBAL_PARAMETERS.CONF_PREFIX} ({GLOBAL_PARAMETERS.CONF_PREFIX_SHORT})");
            }

            Console.WriteLine("User settings: " + ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles", ""));
            Console.WriteLine("Window settings: " + ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsC56.SpecialFolderForUserSpecificFiles.Window", ""));

            var doc = new Document();
            var naming = new ViewConfigItem();
            AssemblyErrorLoger.Init();
            for (int i = 0; i < 6; i++)
            {
                View view = doc.AddElement(new View());
                // All six calls pass the same arguments, and a false result is only printed as
                // "(not named)".
                bool named = naming.SetViewName(view, "Front", "A1 ", true);
                Console.WriteLine($"View {view.Id.IntegerValue}: \"{view.Name}\"{(named ? "" : " (not named)")}");
            }

            foreach (var item in AssemblyErrorLoger.LogItems)
            {
                Console.WriteLine("Logged: " + item);
            }

            // The exit code is 0 whatever was printed or logged.
            return 0;
        }
    }
}
