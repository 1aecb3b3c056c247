using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public static class SortUtilities
    {
        /// <summary>
        /// Sorted by the elevation of the level of each assembly's first member, then by id.
        /// </summary>
        public static List<MultiHostAssemblyInstanceInfo> SortByLevelAndId(List<MultiHostAssemblyInstanceInfo> assemblies)
        {
            return assemblies
                .OrderBy(x => GetLevelElevation(x.Assembly))
                .ThenBy(x => x.Assembly.Id.Value)
                .ToList();
        }

        private static double GetLevelElevation(AssemblyInstance assembly)
        {
            Document doc = assembly.Document;
            Element member = assembly.GetMemberIds().Select(doc.GetElement).FirstOrDefault();
            // An assembly whose first member has no level element counts as elevation 0.
            return (doc.GetElement(member?.LevelId) as Level)?.Elevation ?? 0;
        }
    }
}
