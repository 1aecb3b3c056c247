namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    /// <summary>
    /// Image holds either a pack image URI or the CLT notes text.
    /// </summary>
    public class MultiSelcectModelWithImage<T> : MultiSelcectModel<T>
    {
        public string Image { get; set; }
    }
}
