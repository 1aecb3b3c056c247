using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance
{
    /// <summary>
    /// Keeps each interlocked wall's WallInterlockData in its extensible storage, as XML in one
    /// text field.
    /// </summary>
    public class InterlockingSplitSchemaProvider
    {
        private static readonly Guid SchemaGuid = new Guid("5C0E4B7A-2F1D-4E8B-9A63-1D7C2B9E4F10");
        private const string SchemaName = "SmartWallsInterlockingSplit";
        private const string DataField = "InterlockData";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(WallInterlockData));

        public Schema GetSchema()
        {
            Schema schema = Schema.Lookup(SchemaGuid);
            if (schema != null)
            {
                return schema;
            }

            var builder = new SchemaBuilder(SchemaGuid);
            builder.SetReadAccessLevel(AccessLevel.Public);
            builder.SetWriteAccessLevel(AccessLevel.Public);
            builder.SetSchemaName(SchemaName);
            builder.AddSimpleField(DataField, typeof(string));
            return builder.Finish();
        }

        /// <summary>
        /// Null for a wall that has no interlock.
        /// </summary>
        public WallInterlockData Get(Element wall)
        {
            Entity entity = wall.GetEntity(GetSchema());
            string xml = entity.IsValid() ? entity.Get<string>(DataField) : null;
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            return (WallInterlockData)Serializer.Deserialize(new StringReader(xml));
        }

        public void Set(Element wall, WallInterlockData data)
        {
            var writer = new StringWriter();
            Serializer.Serialize(writer, data);

            var entity = new Entity(GetSchema());
            entity.Set(DataField, writer.ToString());
            wall.SetEntity(entity);
        }

        /// <summary>
        /// The wall of the document whose data has the key, or null.
        /// </summary>
        public Wall FindWall(Document doc, Guid key)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Wall)).Cast<Wall>()
                .FirstOrDefault(w => Get(w)?.Key == key);
        }
    }
}
