using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace DalleTor.ElementUtils.PersistanceUtils
{
    /// <summary>
    /// Keeps one T per element in the element's extensible storage, as XML in one text field of
    /// the schema.
    /// </summary>
    public class GeneralElementSchema<T>
    {
        private readonly Guid _guid;
        private readonly string _schemaName;
        private readonly string _documentation;
        private readonly string _fieldName;

        public GeneralElementSchema(Guid guid, string schemaName, string documentation, string fieldName)
        {
            _guid = guid;
            _schemaName = schemaName;
            _documentation = documentation;
            _fieldName = fieldName;
        }

        private Schema GetSchema()
        {
            // If a schema with this guid already exists, it is reused. The name, documentation and
            // field name given here take effect only when the schema is first built.
            Schema schema = Schema.Lookup(_guid);
            if (schema != null)
            {
                return schema;
            }

            var builder = new SchemaBuilder(_guid);
            // Public access lets any add-in read and write this field.
            builder.SetReadAccessLevel(AccessLevel.Public);
            builder.SetWriteAccessLevel(AccessLevel.Public);
            builder.SetSchemaName(_schemaName);
            builder.SetDocumentation(_documentation);
            builder.AddSimpleField(_fieldName, typeof(string));
            return builder.Finish();
        }

        public void SaveInfo(Element element, T info)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, info);

            var entity = new Entity(GetSchema());
            entity.Set(_fieldName, writer.ToString());
            // Replaces any entity of this schema already on the element. Like any element change,
            // this needs an open transaction.
            element.SetEntity(entity);
        }

        /// <summary>
        /// The info kept on the element, or the default of T when it has none.
        /// </summary>
        public T GetInfo(Element element)
        {
            // An element with no entity, an invalid entity or an empty text all count as having no
            // info.
            if (!HasInfo(element))
            {
                return default(T);
            }

            string xml = element.GetEntity(GetSchema()).Get<string>(_fieldName);
            // The stored XML must still fit T's current shape, or XmlSerializer throws an
            // InvalidOperationException.
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        public bool HasInfo(Element element)
        {
            // A null element gives false.
            Entity entity = element?.GetEntity(GetSchema());
            return entity != null && entity.IsValid() && !string.IsNullOrEmpty(entity.Get<string>(_fieldName));
        }

        public void DeleteAllFrom(Element element)
        {
            element.DeleteEntity(GetSchema());
        }
    }
}
