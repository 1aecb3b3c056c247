// Stand-in for Revit's API (RevitAPI.dll): categories, the shared-parameter file with its groups and definitions, and the
// document's parameter bindings, which give every element of a bound category the parameter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ParameterType
    {
        Text = 1,
        Number = 3,
    }

    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_MATERIALS,
    }

    public partial class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public partial class Categories
    {
        public Category get_Item(BuiltInCategory category)
        {
            return new Category(category, category.ToString().Substring("OST_".Length));
        }
    }

    public partial class CategorySet
    {
        private readonly List<Category> _categories = new List<Category>();

        public bool Insert(Category category)
        {
            if (Contains(category))
                return false;
            _categories.Add(category);
            return true;
        }

        public bool Contains(Category category)
        {
            return category != null && _categories.Any(c => c.Id == category.Id);
        }
    }

    /// <summary>Revit's base class Binding is left out: its name would clash with WPF's in the callers.</summary>
    public abstract partial class ElementBinding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories; }

        public CategorySet Categories { get; }
    }

    /// <summary>Binds the parameter to the types of the categories.</summary>
    public partial class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>Binds the parameter to the elements of the categories that are not types.</summary>
    public partial class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public partial class BindingMap
    {
        private readonly Dictionary<string, KeyValuePair<Definition, ElementBinding>> _bindings = new Dictionary<string, KeyValuePair<Definition, ElementBinding>>();

        public int Size
        {
            get { return _bindings.Count; }
        }

        public bool Contains(Definition definition)
        {
            return _bindings.ContainsKey(definition.Name);
        }

        /// <summary>False when a parameter of that name is bound already.</summary>
        public bool Insert(Definition definition, ElementBinding binding, BuiltInParameterGroup parameterGroup)
        {
            if (Contains(definition))
                return false;
            _bindings[definition.Name] = new KeyValuePair<Definition, ElementBinding>(definition, binding);
            return true;
        }

        /// <summary>Stand-in's own way in: the definition of that name bound to the element's category and kind.</summary>
        internal Definition BoundDefinition(string name, Element element)
        {
            return _bindings.TryGetValue(name, out var binding)
                && binding.Value.Categories.Contains(element.Category)
                && binding.Value is TypeBinding == element is ElementType ? binding.Key : null;
        }
    }

    public partial class Definition
    {
        public ParameterType ParameterType { get; internal set; }
    }

    public partial class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, ParameterType parameterType, Guid guid, bool visible) : base(name)
        {
            ParameterType = parameterType;
            GUID = guid;
            Visible = visible;
        }

        internal Guid GUID { get; }
        internal bool Visible { get; }
    }

    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// The shared-parameter file, in Revit's tab-separated form; each new group or definition is
    /// written to it at once.
    /// </summary>
    public partial class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            _filename = filename;
            Groups = new DefinitionGroups(this);
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (string[] fields in File.ReadAllLines(filename).Select(l => l.Split('\t')))
            {
                if (fields[0] == "GROUP")
                    groups[fields[1]] = Groups.Add(fields[2]);
                else if (fields[0] == "PARAM")
                    groups[fields[5]].Definitions.Add(new ExternalDefinition(fields[2], (ParameterType)Enum.Parse(typeof(ParameterType), fields[3], true), new Guid(fields[1]), fields[6] == "1"));
            }
        }

        private readonly string _filename;

        public DefinitionGroups Groups { get; }

        internal void Save()
        {
            var lines = new List<string> { "# This is a Revit shared parameter file.", "# Do not edit manually.", "*META\tVERSION\tMINVERSION", "META\t2\t1", "*GROUP\tID\tNAME" };
            var groups = Groups.ToList();
            lines.AddRange(groups.Select((g, i) => "GROUP\t" + (i + 1) + "\t" + g.Name));
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE");
            lines.AddRange(groups.SelectMany((g, i) => g.Definitions.Select(d =>
                "PARAM\t" + d.GUID + "\t" + d.Name + "\t" + d.ParameterType.ToString().ToUpperInvariant() + "\t\t" + (i + 1) + "\t" + (d.Visible ? 1 : 0) + "\t\t1")));
            File.WriteAllLines(_filename, lines);
        }
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly DefinitionFile _file;
        private readonly List<DefinitionGroup> _groups = new List<DefinitionGroup>();

        internal DefinitionGroups(DefinitionFile file) { _file = file; }

        public DefinitionGroup get_Item(string name)
        {
            return _groups.FirstOrDefault(g => g.Name == name);
        }

        public DefinitionGroup Create(string name)
        {
            DefinitionGroup group = Add(name);
            _file.Save();
            return group;
        }

        internal DefinitionGroup Add(string name)
        {
            var group = new DefinitionGroup(_file, name);
            _groups.Add(group);
            return group;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator()
        {
            return _groups.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name)
        {
            Name = name;
            Definitions = new Definitions(file);
        }

        public string Name { get; }
        public Definitions Definitions { get; }
    }

    public partial class Definitions : IEnumerable<ExternalDefinition>
    {
        private readonly DefinitionFile _file;
        private readonly List<ExternalDefinition> _definitions = new List<ExternalDefinition>();

        internal Definitions(DefinitionFile file) { _file = file; }

        public Definition get_Item(string name)
        {
            return _definitions.FirstOrDefault(d => d.Name == name);
        }

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            var definition = new ExternalDefinition(options.Name, options.Type, Guid.NewGuid(), options.Visible);
            Add(definition);
            _file.Save();
            return definition;
        }

        internal void Add(ExternalDefinition definition)
        {
            _definitions.Add(definition);
        }

        public IEnumerator<ExternalDefinition> GetEnumerator()
        {
            return _definitions.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Document
    {
        public Settings Settings { get; } = new Settings();
        public BindingMap ParameterBindings { get; } = new BindingMap();
    }

    public partial class Element
    {
        /// <summary>A shared parameter bound to the element's category, made when first looked up.</summary>
        private Parameter BoundParameter(string name)
        {
            Definition definition = Document?.ParameterBindings.BoundDefinition(name, this);
            return definition == null ? null : AddParameter(name, definition.ParameterType == ParameterType.Text ? StorageType.String : StorageType.Double);
        }
    }
}
