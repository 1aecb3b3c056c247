using System;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementUtils.PersistanceUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance
{
    /// <summary>
    /// An assembly of framed hosts and the name of the assembly configuration it is drawn with;
    /// the name is kept in the assembly's extensible storage.
    /// </summary>
    public class MultiHostAssemblyInstanceInfo
    {
        public MultiHostAssemblyInstanceInfo()
        {
        }

        public MultiHostAssemblyInstanceInfo(AssemblyInstance assembly, string configurationName)
        {
            Assembly = assembly;
            ConfigurationName = configurationName;
        }

        [XmlIgnore]
        public AssemblyInstance Assembly { get; set; }

        public string ConfigurationName { get; set; }
    }

    public class MultiHostAssemblyInstanceInfoSchemaProvider : IProvider<GeneralElementSchema<MultiHostAssemblyInstanceInfo>>
    {
        public GeneralElementSchema<MultiHostAssemblyInstanceInfo> Provide()
        {
            return new GeneralElementSchema<MultiHostAssemblyInstanceInfo>(new Guid("1D8B7C3E-5A42-4F0B-9C6D-2E7F8A9B0C14"), "Tools4Revit_Multi_Host_Assembly_Schema", "Entity for persisting multi host assembly infos", "Info");
        }
    }
}
