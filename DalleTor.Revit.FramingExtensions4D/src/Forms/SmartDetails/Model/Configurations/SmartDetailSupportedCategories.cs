/*
 * Maps category names to Revit's BuiltInCategory values and tells the fabrication categories apart
 * from the others.
 */
using System;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    public static class SmartDetailSupportedCategories
    {
        /// <summary>
        /// The BuiltInCategory of that name, or OST_INVALID.
        /// </summary>
        public static BuiltInCategory GetBuiltInCategoryFromName(string categoryName)
        {
            // Enum.TryParse is case sensitive here and also accepts a numeric string; a null or
            // unknown name gives INVALID.
            return Enum.TryParse(categoryName, out BuiltInCategory category) ? category : BuiltInCategory.INVALID;
        }

        /// <summary>
        /// True only for the four fabrication categories: hangers, ductwork, pipework and
        /// containment.
        /// </summary>
        public static bool IfFabricationParts(BuiltInCategory category)
        {
            return category == BuiltInCategory.OST_FabricationHangers
                || category == BuiltInCategory.OST_FabricationDuctwork
                || category == BuiltInCategory.OST_FabricationPipework
                || category == BuiltInCategory.OST_FabricationContainment;
        }
    }
}
