using System.Collections.Generic;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Classes.Services;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>
    /// Deletes frame members from the document.
    /// </summary>
    public static class FrameDeleter
    {
        public static void Delete(IBeamProvider<FamilyInstance> beams, Document doc)
        {
            Delete(beams.GetAllBeams(doc), doc);
        }

        /// <summary>
        /// Members no longer in the document are skipped.
        /// </summary>
        public static void Delete(IEnumerable<FamilyInstance> beams, Document doc)
        {
            List<ElementId> ids = beams.Where(x => x.IsValidObject).Select(x => x.Id).ToList();
            if (ids.Count > 0)
            {
                doc.Delete(ids);
            }
        }
    }
}
