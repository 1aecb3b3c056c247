// Stand-in for Revit's API (RevitAPI.dll): loading a family from a file. A family file can't be read here: the stand-in knows a family by the name of a file that exists in its folder, and loads it as a Generic Model family with one type of that name.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        public Category FamilyCategory { get; set; }

        public ISet<ElementId> GetFamilySymbolIds()
        {
            return new HashSet<ElementId>(new FilteredElementCollector(Document).OfClass(typeof(FamilySymbol))
                .Where(e => ((FamilySymbol)e).Family == this).Select(e => e.Id));
        }
    }

    public partial class Document
    {
        /// <summary>
        /// False, with no family, when the file is missing or a family of that name is already
        /// loaded, as Revit answers.
        /// </summary>
        public bool LoadFamily(string filename, out Family family)
        {
            EnsureModifiable();
            family = null;
            string name = Path.GetFileNameWithoutExtension(filename);
            if (!File.Exists(filename) || new FilteredElementCollector(this).OfClass(typeof(Family)).Any(f => f.Name == name))
                return false;

            var category = new Category(BuiltInCategory.OST_GenericModel, "Generic Models");
            family = AddElement(new Family { Name = name, FamilyCategory = category });
            AddElement(new FamilySymbol { Name = name, Family = family, Category = category });
            return true;
        }
    }
}
