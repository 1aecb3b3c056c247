using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    /// <summary>
    /// Groups the categories a configuration can detail, by their BuiltInCategory names.
    /// </summary>
    public static class ConfigurationsGroupingByCategory
    {
        /// <summary>
        /// MEP system elements, their fittings among them: detailed by point only.
        /// </summary>
        public static List<string> GetMepSystemsCategories()
        {
            var categories = new List<string> { "OST_DuctCurves", "OST_PipeCurves", "OST_CableTray", "OST_Conduit" };
            categories.AddRange(GetMepSystemsFittingsCategories());
            return categories;
        }

        public static List<string> GetMepSystemsFittingsCategories()
        {
            return new List<string> { "OST_DuctFitting", "OST_PipeFitting", "OST_CableTrayFitting", "OST_ConduitFitting" };
        }
    }
}
