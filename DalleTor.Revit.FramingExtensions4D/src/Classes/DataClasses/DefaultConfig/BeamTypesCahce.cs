using System.Collections.Generic;
using System.Linq;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// The member types of a document, by material and by the type's unique id.
    /// </summary>
    public class BeamTypesCahce
    {
        public Dictionary<StructuralMaterialType, Dictionary<string, FamilySymbol>> TypeUniqueIdToSymbolDataMapp { get; } =
            new Dictionary<StructuralMaterialType, Dictionary<string, FamilySymbol>>();

        public FamilySymbol FindType(CommonTypeInfoBase typeInfo, StructuralMaterialType materialType, TypesFilter typesFilter)
        {
            return FindType(typeInfo.TypeUID, typeInfo.TypeFamilyName, typeInfo.TypeName, materialType, typesFilter);
        }

        /// <summary>
        /// The type of the material with the unique id, else the one with the family and type name;
        /// null when neither is there.
        /// </summary>
        public FamilySymbol FindType(string typeUid, string typeFamilyName, string typeName, StructuralMaterialType materialType, TypesFilter typesFilter)
        {
            Dictionary<string, FamilySymbol> types = GetTypes(materialType);

            if (typeUid != null && types.TryGetValue(typeUid, out FamilySymbol symbol))
            {
                return symbol;
            }

            return types.Values.FirstOrDefault(x => x.Family?.Name == typeFamilyName && x.Name == typeName);
        }

        public FamilySymbol FindTypeByFamilyName(CommonTypeInfoBase typeInfo, StructuralMaterialType materialType, TypesFilter typesFilter)
        {
            return FindTypeByFamilyName(typeInfo.TypeFamilyName, materialType, typesFilter);
        }

        /// <summary>
        /// The first type of the material from the family; null when the family has none.
        /// </summary>
        public FamilySymbol FindTypeByFamilyName(string typeFamilyName, StructuralMaterialType materialType, TypesFilter typesFilter)
        {
            return GetTypes(materialType).Values.FirstOrDefault(x => x.Family?.Name == typeFamilyName);
        }

        private Dictionary<string, FamilySymbol> GetTypes(StructuralMaterialType materialType)
        {
            return TypeUniqueIdToSymbolDataMapp.TryGetValue(materialType, out var types) ? types : new Dictionary<string, FamilySymbol>();
        }
    }
}
