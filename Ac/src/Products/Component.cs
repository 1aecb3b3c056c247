using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// An installed component of a product package.
    /// </summary>
    public class Component
    {
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }
}
