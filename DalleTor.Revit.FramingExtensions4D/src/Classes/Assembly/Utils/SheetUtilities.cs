using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.Utils
{
    public static class SheetUtilities
    {
        /// <summary>
        /// The sheet's main title block: the first one placed on it, or null when it has none.
        /// </summary>
        public static FamilyInstance GetTitleBlockInstance(ViewSheet sheet)
        {
            return new FilteredElementCollector(sheet.Document, sheet.Id)
                .OfCategory(BuiltInCategory.OST_TitleBlocks)
                .OfType<FamilyInstance>()
                .OrderBy(x => x.Id.Value)
                .FirstOrDefault();
        }
    }
}
