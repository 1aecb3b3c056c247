/*
 * Gives a stud type's caption from the localized string keyed "enumStudType" plus the enum name.
 */
using System.Text.RegularExpressions;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB.Structure;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark
{
    public static class StudTypeUtilities
    {
        /// <summary>
        /// The caption of the stud type in the current language.
        /// </summary>
        public static string GetEnumName(StudType studType, ConfigurationType configurationType, StructuralMaterialType materialType, string tabTag)
        {
            // The regex puts a space only between a lowercase and an uppercase letter, so "AbCd"
            // becomes "Ab Cd". That spaced name is passed as the second argument.
            return FramingLocalizationUtils.GetString("enumStudType" + studType, Regex.Replace(studType.ToString(), "(?<=[a-z])(?=[A-Z])", " "));
        }
    }
}
