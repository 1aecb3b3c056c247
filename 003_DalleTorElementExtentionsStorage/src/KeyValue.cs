namespace DalleTor.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One entry stored on an element: its key and its value.
    /// </summary>
    public class KeyValue
    {
        public string Key;
        public string Value;
    }
}
