namespace DalleTor.Wpf.Controls.Converters
{
    /// <summary>
    /// The brand a window shows.
    /// </summary>
    public enum ProductBrand
    {
        None,
        C56,
    }
}
