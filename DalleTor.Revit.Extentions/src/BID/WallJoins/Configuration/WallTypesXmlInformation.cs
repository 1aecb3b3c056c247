using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.Extentions.BID.WallJoins.Configuration
{
    /// <summary>
    /// The gap configuration of the wall types, saved as XML in the user's folder
    /// (WallJoinsManager.wallTypesXmlFileName).
    /// </summary>
    public class WallTypesXmlInformation
    {
        public List<WallTypeGapInformation> WallTypes { get; set; } = new List<WallTypeGapInformation>();

        /// <summary>
        /// Stores the entry: its values replace those of the entry of the same type name, or it is
        /// added. Returns the stored entry.
        /// </summary>
        public WallTypeGapInformation AddUpdateType(WallTypeGapInformation information)
        {
            WallTypeGapInformation stored = WallTypes.Find(x => x.WallTypeName == information.WallTypeName);
            if (stored == null)
            {
                WallTypes.Add(information);
                return information;
            }

            stored.AllowJoins = information.AllowJoins;
            stored.GapDistance = information.GapDistance;
            stored.GapDistanceNonStructural = information.GapDistanceNonStructural;
            stored.GapDistanceHorizontal = information.GapDistanceHorizontal;
            stored.GapDistanceNonStructuralHorizontal = information.GapDistanceNonStructuralHorizontal;
            return stored;
        }

        /// <summary>
        /// The entry of the element's type (of the element itself when it is a type), added with
        /// no gaps and joins disallowed when the type has none yet.
        /// </summary>
        public WallTypeGapInformation AddUpdateType(Element element)
        {
            Element type = element is ElementType ? element : element.Document.GetElement(element.GetTypeId());
            string name = type?.Name ?? element.Name;

            WallTypeGapInformation stored = WallTypes.Find(x => x.WallTypeName == name);
            if (stored == null)
            {
                stored = new WallTypeGapInformation { WallTypeName = name };
                WallTypes.Add(stored);
            }

            return stored;
        }
    }
}
