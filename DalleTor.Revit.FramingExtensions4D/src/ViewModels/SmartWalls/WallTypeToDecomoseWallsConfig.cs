using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using DalleTor.Revit.Extentions.ExplodeWall;

namespace DalleTor.Revit.FramingExtensions4D.ViewModels.SmartWalls
{
    /// <summary>
    /// The links from the layers of a document's layered types to the wall types that replace
    /// them when a wall is decomposed. The links are kept on each type in the document.
    /// </summary>
    public class WallTypeToDecomoseWallsConfig
    {
        private static readonly Guid SchemaGuid = new Guid("6C0B3A51-8E0F-4B7C-9D2E-3F5A1C7B8D40");
        private const string LinksField = "LinkedWallTypes";

        /// <summary>
        /// Reads the layered types of the element type (such as WallType) in the document, with
        /// their links.
        /// </summary>
        public WallTypeToDecomoseWallsConfig(Document doc, Type elementType)
        {
            Document = doc;
            HostTypes = new FilteredElementCollector(doc).OfClass(elementType).OfType<HostObjAttributes>()
                .Where(t => t.GetCompoundStructure()?.LayerCount > 1).OrderBy(t => t.Name)
                .Select(t => new HostObjectAttrbutesAndLayerInfo(t)).ToList();
            AvailableWallTypes = new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().OrderBy(t => t.Name).ToList();

            foreach (HostObjectAttrbutesAndLayerInfo hostType in HostTypes)
            {
                IDictionary<int, ElementId> links = GetLinks(hostType.HostType);
                foreach (HostObjectAttrbutesAndLayerInfo.LayerInfo layer in hostType.Layers.Where(l => links.ContainsKey(l.Index)))
                {
                    layer.LinkedWallType = doc.GetElement(links[layer.Index]) as WallType;
                }
            }
        }

        public Document Document { get; }

        public List<HostObjectAttrbutesAndLayerInfo> HostTypes { get; }

        /// <summary>
        /// The wall types a layer can be linked to.
        /// </summary>
        public List<WallType> AvailableWallTypes { get; }

        public HostObjectAttrbutesAndLayerInfo FindInConfig(WallType wallType)
        {
            return HostTypes.FirstOrDefault(h => h.HostType.Id == wallType?.Id);
        }

        /// <summary>
        /// Keeps the links on the types, in the document's open transaction.
        /// </summary>
        public void Save()
        {
            foreach (HostObjectAttrbutesAndLayerInfo hostType in HostTypes)
            {
                var entity = new Entity(GetSchema());
                entity.Set<IDictionary<int, ElementId>>(LinksField, hostType.Layers.Where(l => l.LinkedWallType != null).ToDictionary(l => l.Index, l => l.LinkedWallType.Id));
                hostType.HostType.SetEntity(entity);
            }
        }

        /// <summary>
        /// The wall type linked to the layer in the document; without one, the user's decompose
        /// configuration's.
        /// </summary>
        public static WallType GetLinkedWallType(WallType wallType, int layerIndex)
        {
            WallType linked = GetLinks(wallType).TryGetValue(layerIndex, out ElementId id) ? wallType.Document.GetElement(id) as WallType : null;
            return linked ?? DecomposeWallsConfiguration.GetLinkedWallType(wallType, layerIndex);
        }

        private static IDictionary<int, ElementId> GetLinks(Element hostType)
        {
            Entity entity = hostType.GetEntity(GetSchema());
            return entity.IsValid() ? entity.Get<IDictionary<int, ElementId>>(LinksField) ?? new Dictionary<int, ElementId>() : new Dictionary<int, ElementId>();
        }

        private static Schema GetSchema()
        {
            Schema schema = Schema.Lookup(SchemaGuid);
            if (schema == null)
            {
                var builder = new SchemaBuilder(SchemaGuid);
                builder.SetSchemaName("DecomposeWallsLinks");
                builder.AddMapField(LinksField, typeof(int), typeof(ElementId));
                schema = builder.Finish();
            }

            return schema;
        }
    }
}
