using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model
{
    public static class SmartDetailsGlobalSettings
    {
        /// <summary>
        /// Vertical elements, whose line ends are their top and bottom: the tree shows their end
        /// and top/bottom nodes under each other's captions.
        /// </summary>
        public static List<string> GetSwapEndTopCategoryNames()
        {
            return new List<string> { "OST_StructuralColumns", "OST_Columns" };
        }
    }
}
