using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Resources.ML
{
    /// <summary>
    /// Texts of the Smart Assemblies, from the product's string table.
    /// </summary>
    public static class SmartAssembliesML
    {
        public static string GetString(string key)
        {
            return Localization.GetString(key);
        }
    }

    /// <summary>
    /// Keys of the Smart Assemblies texts.
    /// </summary>
    public static class SmartAssemblies
    {
        public const string warnSettingAssemblyViewNameFailed = "warnSettingAssemblyViewNameFailed";
    }
}
