using System.Collections.Generic;
using Ac.Mui;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.Extentions.Utilities
{
    /// <summary>
    /// Errors found while the add-in loaded; while there are any, no tool runs.
    /// </summary>
    public static class GlobalErrorHandler
    {
        private static readonly List<string> Errors = new List<string>();

        public static void AddError(string error)
        {
            Errors.Add(error);
        }

        /// <summary>
        /// Shows the errors to the user when there are any.
        /// </summary>
        public static bool HaveGlobalErrors()
        {
            if (Errors.Count == 0)
                return false;

            TaskDialog.Show(Localization.GetString("messageErrorTitle"), string.Join("\n", Errors));
            return true;
        }
    }
}
