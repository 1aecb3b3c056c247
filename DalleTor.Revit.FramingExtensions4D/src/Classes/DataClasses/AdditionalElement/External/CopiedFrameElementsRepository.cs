using System.Collections.Generic;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Classes.Services;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.External
{
    /// <summary>
    /// The members copied into a frame, by unique id.
    /// </summary>
    public class CopiedFrameElementsRepository : IBeamProvider<FamilyInstance>
    {
        public List<string> ElementUIDs { get; set; } = new List<string>();

        /// <summary>
        /// The copied members still in the document.
        /// </summary>
        public List<FamilyInstance> GetAllBeams(Document doc)
        {
            return ElementUIDs.Select(doc.GetElement).OfType<FamilyInstance>().ToList();
        }

        public void Remove(FamilyInstance element)
        {
            ElementUIDs.Remove(element.UniqueId);
        }
    }
}
