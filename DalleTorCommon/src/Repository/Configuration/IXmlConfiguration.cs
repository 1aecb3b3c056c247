using System;

namespace DalleTor.Repository.Configuration
{
    /// <summary>
    /// A named configuration kept in an XML file with others of its kind; GUID tells it apart from
    /// a configuration of the same name.
    /// </summary>
    public interface IXmlConfiguration
    {
        string ConfigurationName { get; set; }

        Guid GUID { get; set; }
    }
}
