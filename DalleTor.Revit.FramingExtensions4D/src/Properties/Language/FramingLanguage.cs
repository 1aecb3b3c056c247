using System.Resources;
using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Properties.Language
{
    /// <summary>
    /// The string table the framing texts are looked up in: the product's.
    /// </summary>
    internal static class FramingLanguage
    {
        internal static ResourceManager Resource { get; } = new ResourceManager("Ac.Mui.Strings", typeof(Localization).Assembly);
    }
}
