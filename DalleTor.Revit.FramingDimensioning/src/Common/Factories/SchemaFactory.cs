/*
 * Builds a Revit extensible storage schema, named at construction and publicly readable and
 * writable, whose one map field keys values of a chosen type by Guid.
 */
using Autodesk.Revit.DB.ExtensibleStorage;
using System;

namespace DalleTor.Revit.FramingDimensioning.Common.Factories
{
    public class SchemaFactory : IFactory<Schema, Guid>
    {
        private string _name;

        public SchemaFactory(string name)
        {
            _name = name;
        }

        public Schema Create(Guid id)
        {
            // Without a type argument, the map values are strings.
            return Create<string>(id);
        }

        public Schema Create<T>(Guid id)
        {
            SchemaBuilder builder = new SchemaBuilder(id);
            builder.SetReadAccessLevel(AccessLevel.Public);
            builder.SetWriteAccessLevel(AccessLevel.Public);
            builder.SetSchemaName(_name);
            // Entries are stored under the field name "name", keyed by Guid with values of type T.
            builder.AddMapField("name", typeof(Guid), typeof(T));

            return builder.Finish();
        }
    }
}
