using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport
{
    /// <summary>
    /// Collects what went wrong while assemblies are made or updated, and reports it at the end.
    /// </summary>
    public static class AssemblyErrorLoger
    {
        public static List<AssemblyErrorLogItemFraming> LogItems { get; private set; } = new List<AssemblyErrorLogItemFraming>();

        /// <summary>
        /// Starts an empty report.
        /// </summary>
        public static void Init()
        {
            LogItems = new List<AssemblyErrorLogItemFraming>();
        }

        public static void Log(ReportItemType itemType, Element element, string message)
        {
            LogItems.Add(new AssemblyErrorLogItemFraming(itemType, element?.Id, message));
        }

        /// <summary>
        /// Shows the report, one line an entry, when it holds any.
        /// </summary>
        public static void ShowReportIfHasAnyItems()
        {
            if (LogItems.Any())
            {
                TaskDialog.Show(Localization.GetString("globalCaptionReport"),
                    string.Join("\n", LogItems));
            }
        }
    }
}
