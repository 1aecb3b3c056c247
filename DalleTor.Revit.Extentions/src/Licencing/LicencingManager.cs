using System;
using Ac.Mui;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.Extentions.Licencing
{
    public static class LicencingManager
    {
        /// <summary>
        /// Runs the tool through its protection; when the protection finds no valid licence the
        /// user is told and the tool does not run.
        /// </summary>
        public static void LaunchProtectedTool(Action protectedTool)
        {
            try
            {
                protectedTool();
            }
            catch (UnauthorizedAccessException e)
            {
                TaskDialog.Show(Localization.GetString("messageLicenceTitle"), e.Message);
            }
        }
    }
}
