namespace DalleTor.Revit.FramingExtensions4D.Classes.Cache
{
    /// <summary>
    /// The cache the framing commands share; the tool clears it when it starts on a document.
    /// </summary>
    public static class GlobalCache
    {
        public static ICacheManager CacheManager { get; } = new CacheManager();
    }
}
