using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.ElementUtils.PartUtilities
{
    /// <summary>
    /// A part's place among the parts of its host: the part it was divided from, back to the part
    /// made from the host, and the host itself.
    /// </summary>
    public static class PartExtensions
    {
        /// <summary>
        /// The part made from the host that this part was divided from, or the part itself.
        /// </summary>
        public static Part GetPartsMostParentPart(this Part part)
        {
            while (part.Document.GetElement(part.GetSourceElementIds().First().HostElementId) is Part parent)
            {
                part = parent;
            }

            return part;
        }

        public static HostObject GetPartsHost(this Part part)
        {
            Part mostParent = part.GetPartsMostParentPart();
            return mostParent.Document.GetElement(mostParent.GetSourceElementIds().First().HostElementId) as HostObject;
        }

        /// <summary>
        /// Every part of the host: the parts made from it and all those divided from them.
        /// </summary>
        public static List<Part> GetAllParts(this Element host)
        {
            return PartUtils.GetAssociatedParts(host.Document, host.Id, true, true).Select(host.Document.GetElement).Cast<Part>().ToList();
        }
    }
}
