// Stand-in for Revit's API (RevitAPI.dll): element parameters, held by name on each element.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_MARK = -1001203,
        WALL_USER_HEIGHT_PARAM,
        WALL_BASE_OFFSET,
        WALL_BASE_CONSTRAINT,
        WALL_TOP_OFFSET,
        WALL_STRUCTURAL_SIGNIFICANT,
        WALL_KEY_REF_PARAM,
        INSTANCE_SILL_HEIGHT_PARAM,
        FAMILY_WIDTH_PARAM,
        FAMILY_HEIGHT_PARAM,
        WALL_HEIGHT_TYPE,
        WALL_ATTR_WIDTH_PARAM,
        HOST_AREA_COMPUTED,
        HOST_VOLUME_COMPUTED,
        DPART_LAYER_INDEX,
        SYMBOL_NAME_PARAM,
        ELEM_FAMILY_PARAM,
        ELEM_TYPE_PARAM,
        DATUM_TEXT,
        PHY_MATERIAL_PARAM_UNIT_WEIGHT,
        PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY,
        PHY_MATERIAL_PARAM_CLASS,
        PROPERTY_SET_NAME,
        ALL_MODEL_INSTANCE_COMMENTS,
        ALL_MODEL_DESCRIPTION = -1010103,
        ALL_MODEL_URL = -1010104,
        ALL_MODEL_MANUFACTURER = -1010108,
        ALL_MODEL_MODEL = -1010109,
    }

    public partial class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public partial class Parameter
    {
        private object _value;

        public Parameter(Element element, string name, StorageType storageType, object value = null)
        {
            Element = element;
            Definition = new Definition(name);
            StorageType = storageType;
            _value = value;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        /// <summary>
        /// Settable here so a test can lock a parameter, while Revit's IsReadOnly has only a
        /// getter.
        /// </summary>
        public bool IsReadOnly { get; set; }

        public bool HasValue
        {
            get { return _value != null; }
        }

        public double AsDouble()
        {
            return _value is double d ? d : _value is int i ? i : 0;
        }

        public int AsInteger()
        {
            return _value is int i ? i : 0;
        }

        public string AsString()
        {
            return _value as string;
        }

        public ElementId AsElementId()
        {
            return _value as ElementId ?? ElementId.InvalidElementId;
        }

        public string AsValueString()
        {
            // A double comes back as its bare number in invariant culture, while Revit formats the
            // value with the units the project displays.
            return _value is double d ? d.ToString(System.Globalization.CultureInfo.InvariantCulture) : _value?.ToString();
        }

        public bool Set(double value)
        {
            return Store(StorageType.Double, value);
        }

        public bool Set(int value)
        {
            return Store(StorageType.Integer, value);
        }

        public bool Set(string value)
        {
            return Store(StorageType.String, value);
        }

        public bool Set(ElementId value)
        {
            return Store(StorageType.ElementId, value);
        }

        private bool Store(StorageType type, object value)
        {
            if (IsReadOnly)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter is read-only.");
            if (type != StorageType)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The value does not fit the parameter's storage type.");
            Element?.Document?.EnsureModifiable();
            _value = value;
            return true;
        }
    }

    public partial class Element
    {
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public virtual Location Location { get; set; }

        public bool IsValidObject
        {
            get { return Document != null && Document.GetElement(Id) == this; }
        }

        public virtual ElementId GetTypeId()
        {
            return ElementId.InvalidElementId;
        }

        public ICollection<Parameter> Parameters
        {
            get { return _parameters.Values; }
        }

        public Parameter LookupParameter(string name)
        {
            return _parameters.TryGetValue(name, out var p) ? p : BoundParameter(name);
        }

        public Parameter get_Parameter(BuiltInParameter parameter)
        {
            // Looks up the parameter by the enum member's name text, so a parameter added under
            // that same name answers too, while Revit finds built-in parameters by their built-in
            // id.
            return LookupParameter(parameter.ToString());
        }

        /// <summary>Stand-in's own way in: gives the element a parameter, or returns the one it has.</summary>
        public Parameter AddParameter(string name, StorageType storageType, object value = null)
        {
            if (!_parameters.TryGetValue(name, out var parameter))
                _parameters[name] = parameter = new Parameter(this, name, storageType, value);
            return parameter;
        }

        public Parameter AddParameter(BuiltInParameter parameter, StorageType storageType, object value = null)
        {
            return AddParameter(parameter.ToString(), storageType, value);
        }
    }
}
