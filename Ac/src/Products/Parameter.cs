namespace Ac.Products
{
    /// <summary>
    /// A key and value pair of a product's parameters, for example "AppGuid".
    /// </summary>
    public class Parameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
