/*
 * Lists the document's wall types on demand, each wrapped for the settings editor. Instances come
 * only from Create, which returns them as the repository interface.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using DalleTor.Repository.Repositories.Interfaces;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    /// <summary>
    /// The wall types of a document, as they are now.
    /// </summary>
    public class WallTypesRepository : IGetRepositoryWithMaybe<HostObjAttributesInfoExtended>
    {
        private readonly Document _doc;

        private WallTypesRepository(Document doc)
        {
            _doc = doc;
        }

        public static IGetRepositoryWithMaybe<HostObjAttributesInfoExtended> Create(Document doc)
        {
            return new WallTypesRepository(doc);
        }

        public List<HostObjAttributesInfoExtended> Get()
        {
            // Each call collects the types again and builds new wrappers, so the result matches
            // the document at that moment.
            return new FilteredElementCollector(_doc).OfClass(typeof(WallType)).Cast<WallType>()
                .Select(x => new HostObjAttributesInfoExtended(x, false)).ToList();
        }
    }
}
