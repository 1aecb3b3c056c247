// Stand-in for Revit's API (RevitAPI.dll): extensible storage schemas, built by SchemaBuilder and kept per session.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel
    {
        Public = 1,
        Vendor = 2,
        Application = 3,
    }

    public class Field
    {
        internal Field(string name, Type keyType, Type valueType)
        {
            FieldName = name;
            KeyType = keyType;
            ValueType = valueType;
        }

        public string FieldName { get; }
        public Type KeyType { get; }
        public Type ValueType { get; }
    }

    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Schemas = new Dictionary<Guid, Schema>();
        private readonly List<Field> _fields;

        internal Schema(Guid guid, string name, AccessLevel read, AccessLevel write, List<Field> fields)
        {
            GUID = guid;
            SchemaName = name;
            ReadAccessLevel = read;
            WriteAccessLevel = write;
            _fields = fields;
            Schemas[guid] = this;
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        public AccessLevel ReadAccessLevel { get; }
        public AccessLevel WriteAccessLevel { get; }

        public Field GetField(string name)
        {
            return _fields.FirstOrDefault(f => f.FieldName == name);
        }

        public IList<Field> ListFields()
        {
            return _fields.ToList();
        }

        public static Schema Lookup(Guid guid)
        {
            return Schemas.TryGetValue(guid, out var schema) ? schema : null;
        }
    }

    public class SchemaBuilder
    {
        private readonly Guid _guid;
        private readonly List<Field> _fields = new List<Field>();
        private string _name;
        private AccessLevel _read = AccessLevel.Public;
        private AccessLevel _write = AccessLevel.Public;

        public SchemaBuilder(Guid guid)
        {
            if (Schema.Lookup(guid) != null)
                throw new ArgumentException("A schema with this GUID already exists.");
            _guid = guid;
        }

        public SchemaBuilder SetReadAccessLevel(AccessLevel level) { _read = level; return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) { _write = level; return this; }
        public SchemaBuilder SetSchemaName(string name) { _name = name; return this; }
        /// <summary>
        /// The documentation text is dropped in this stub; Revit keeps it on the schema.
        /// </summary>
        public SchemaBuilder SetDocumentation(string documentation) { return this; }

        public void AddSimpleField(string name, Type type)
        {
            AddField(name, null, type);
        }

        public void AddMapField(string name, Type keyType, Type valueType)
        {
            AddField(name, keyType, valueType);
        }

        private void AddField(string name, Type keyType, Type valueType)
        {
            // Only duplicates are checked here; Revit also rejects names that are not acceptable
            // identifiers.
            if (_fields.Any(f => f.FieldName == name))
                throw new ArgumentException("The schema already has a field named " + name + ".");
            _fields.Add(new Field(name, keyType, valueType));
        }

        public Schema Finish()
        {
            if (string.IsNullOrEmpty(_name))
                throw new InvalidOperationException("The schema has no name.");
            return new Schema(_guid, _name, _read, _write, _fields);
        }
    }

    public class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Entity() { }

        public Entity(Schema schema)
        {
            Schema = schema;
        }

        public Schema Schema { get; }

        public bool IsValid()
        {
            return Schema != null;
        }

        public void Set<T>(string fieldName, T value)
        {
            if (Schema?.GetField(fieldName) == null)
                throw new ArgumentException("The schema has no field named " + fieldName + ".");
            _values[fieldName] = value;
        }

        public T Get<T>(string fieldName)
        {
            if (Schema?.GetField(fieldName) == null)
                throw new ArgumentException("The schema has no field named " + fieldName + ".");
            return _values.TryGetValue(fieldName, out var value) ? (T)value : default(T);
        }
    }
}
