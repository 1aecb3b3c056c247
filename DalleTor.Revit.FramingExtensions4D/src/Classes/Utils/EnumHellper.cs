using System;
using System.ComponentModel;
using System.Reflection;
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Captions of enum values.
    /// </summary>
    public static class EnumHellper
    {
        /// <summary>
        /// The localized caption of the value's key, else its description, else its name.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());

            var key = field?.GetCustomAttribute<LocalizationKeyAttribute>();
            if (key != null)
            {
                return key.GetLocalizedString(FramingLocalizationUtils.GetString);
            }

            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
