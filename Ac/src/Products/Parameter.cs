using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ac.Products
{
    /// <summary>
    /// A key and value pair of a product's parameters, for example "AppGuid".
    /// </summary>
    public class Parameter
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    public class Parameters : List<Parameter>
    {
        /// <summary>
        /// The value of the key; null when the key is missing.
        /// </summary>
        public string GetValue(string key)
        {
            return Find(p => p.Key == key)?.Value;
        }
    }
}
