using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Ac.Products
{
    /// <summary>
    /// A product package: its components, version, and the host version it is built for.
    /// </summary>
    public class Package
    {
        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string HostVersion { get; set; }

        public ProductDefinition Definition { get; set; } = new ProductDefinition();

        [XmlAttribute]
        public int VersionMinor { get; set; }

        [XmlAttribute]
        public int VersionBuild { get; set; }

        [XmlElement("Parameter")]
        public Parameters Parameters { get; set; } = new Parameters();

        [XmlElement("Component")]
        public List<Component> Components { get; set; } = new List<Component>();

        /// <summary>
        /// The package record of the file; null when the file is missing.
        /// </summary>
        public static Package Load(string packageFile)
        {
            if (!File.Exists(packageFile))
                return null;

            using (var stream = File.OpenRead(packageFile))
            {
                return (Package)new XmlSerializer(typeof(Package)).Deserialize(stream);
            }
        }
    }

    public class ProductDefinition
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int VersionMajor { get; set; }
    }

    /// <summary>
    /// The package as it is installed: where its file was found.
    /// </summary>
    public class InstalledPackage
    {
        public string PackageFile { get; set; }
    }
}
