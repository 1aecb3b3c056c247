using System.Xml.Serialization;

namespace Ac.Products
{
    /// <summary>
    /// A component of a product package: one add-in.
    /// </summary>
    public class Component
    {
        [XmlAttribute]
        public string DisplayName { get; set; }

        public ProductDefinition Definition { get; set; } = new ProductDefinition();

        [XmlElement("Parameter")]
        public Parameters Parameters { get; set; } = new Parameters();

        /// <summary>
        /// Where the component is installed; null when it is not.
        /// </summary>
        public InstalledComponent InstalledComponent { get; set; }
    }

    public class InstalledComponent
    {
        [XmlAttribute]
        public string LibraryLocation { get; set; }
    }
}
