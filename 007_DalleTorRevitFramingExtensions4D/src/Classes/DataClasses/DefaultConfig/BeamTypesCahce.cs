using System.Collections.Generic;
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
    }
}
