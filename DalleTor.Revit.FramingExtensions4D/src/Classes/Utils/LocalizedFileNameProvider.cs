using System.IO;
using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public static class LocalizedFileNameProvider
    {
        /// <summary>
        /// The picture of the current language: "Name.png" stays as it is in English and becomes
        /// "Name_de.png" in German.
        /// </summary>
        public static string GetLocalizedFileName(string fileName)
        {
            if (string.IsNullOrEmpty(Localization.Language) || Localization.Language.StartsWith("en"))
            {
                return fileName;
            }

            return Path.GetFileNameWithoutExtension(fileName) + "_" + Localization.Language + Path.GetExtension(fileName);
        }
    }
}
