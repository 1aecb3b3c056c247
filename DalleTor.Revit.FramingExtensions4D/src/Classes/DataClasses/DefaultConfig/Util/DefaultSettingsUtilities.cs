using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public static class DefaultSettingsUtilities
    {
        /// <summary>
        /// The structural framing types of the document, by their family's material. Unless
        /// refresh is set, a cache already built for the command is returned as it is.
        /// </summary>
        public static BeamTypesCahce InitMaterialClassTypes(Document doc, bool refresh)
        {
            if (!refresh && GLOBAL_SETTINGS.GlobalBeamsCache != null)
            {
                return GLOBAL_SETTINGS.GlobalBeamsCache;
            }

            var cache = new BeamTypesCahce();
            foreach (FamilySymbol symbol in new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol))
                         .OfCategory(BuiltInCategory.OST_StructuralFraming).Cast<FamilySymbol>())
            {
                if (!cache.TypeUniqueIdToSymbolDataMapp.TryGetValue(symbol.Family.StructuralMaterialType, out Dictionary<string, FamilySymbol> types))
                {
                    types = new Dictionary<string, FamilySymbol>();
                    cache.TypeUniqueIdToSymbolDataMapp[symbol.Family.StructuralMaterialType] = types;
                }

                types[symbol.UniqueId] = symbol;
            }

            return cache;
        }
    }
}
