using Ac.Gui.Controls;
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.SmartWalls.Commands
{
    /// <summary>
    /// Opens the help page of the component.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class cEHelp : IExternalCommand
    {
        /// <summary>
        /// The help address the host keeps for the component; empty when it keeps none.
        /// </summary>
        public static string GetHelpURL()
        {
            return ConfigAppDomain.GetHelpAdress(CurrentComponent.Component);
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return OpenLink(GetHelpURL(), ref message);
        }

        internal static Result OpenLink(string url, ref string message)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                message = Localization.GetString("messageNoLink");
                return Result.Failed;
            }

            HttpLinkLauncher.OpenLink(url);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Shows the component's name and version.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class cAbout : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var package = CurrentPackage.Package;
            TaskDialog.Show(Localization.GetString("commandAbout"),
                CurrentComponent.Component.DisplayName + " " + package.Definition.VersionMajor + "." + package.VersionMinor + "." + package.VersionBuild);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Opens the address of the update the version check found.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class commandUpdate : IExternalCommand
    {
        public static string UpdateUrl { get; set; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return cEHelp.OpenLink(UpdateUrl, ref message);
        }
    }
}
