/*
 * Revit calls OnStartup when it loads the add-in. The method resets the culture, returns
 * Result.Failed if the package and software check fails, sets the UI language and then builds the
 * ribbon. OnShutdown does nothing.
 */
using DalleTor.Revit.SmartWalls.Menu;
using DalleTor.Utilities.AppDomainUtils;
using Autodesk.Revit.Attributes;
using System.IO;
using Autodesk.Revit.UI;
using Ac.Mui;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.SmartWalls.Applications
{
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class StartUp : IExternalApplication
    {



        public Result OnStartup(UIControlledApplication application)
        {
            Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
            if (!CheckCurrentPackageAndSoftware.Check())
            {

                return Result.Failed;

            }
            Ac.Mui.Localization.Language = DalleTor.Utilities.AppDomainUtils.ConfigAppDomain.GetDesiredLanguage();
            // This must be set before Create, because CreateRibbon runs the update check only when
            // this flag is true.
            CreateMenu.InitializedFromRevitStartUp = true;
            CreateMenu.Create(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
