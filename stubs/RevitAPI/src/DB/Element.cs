// Stand-in for Revit's API (RevitAPI.dll): an element held by a stand-in Document.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private Dictionary<Guid, Entity> _entities = new Dictionary<Guid, Entity>();

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        /// <summary>
        /// A bare GUID here; Revit's unique ids also carry the element id after a GUID.
        /// </summary>
        public string UniqueId { get; private set; } = Guid.NewGuid().ToString();
        public Document Document { get; internal set; }
        public virtual string Name { get; set; } = "";
        public Category Category { get; set; }
        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;

        public void SetEntity(Entity entity)
        {
            _entities[entity.Schema.GUID] = entity;
        }

        public Entity GetEntity(Schema schema)
        {
            return _entities.TryGetValue(schema.GUID, out var entity) ? entity : new Entity();
        }

        public bool DeleteEntity(Schema schema)
        {
            return _entities.Remove(schema.GUID);
        }
    }

    public partial class ElementType : Element
    {
        /// <summary>
        /// No previews are drawn here: as for a type without one, null.
        /// </summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size)
        {
            return null;
        }
    }

    public partial class Category
    {
        public Category(BuiltInCategory category, string name)
        {
            Id = new ElementId(category);
            Name = name;
        }

        public ElementId Id { get; }
        public string Name { get; }
    }
}
