/*
 * Gives WPF bindings localized display text for enum values by finding each value's field through
 * reflection, reading its LocalizationKeyAttribute and resolving that key through the framing
 * localization lookup; any value without such an attribute shows as an empty string.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Wpf.Extensions;
using DalleTor.Wpf.Extensions.Attributes;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DalleTor.Revit.FramingExtensions4D.Forms.MarkupExtensions
{
    public class LocalizedEnumOrdered : MultilangEnumerationExtension
    {
        public LocalizedEnumOrdered(Type enumType) : base(enumType, false)
        {

        }

        public override string GetMultilanguageString(object enumValue)
        {
            if (enumValue != null)
            {
                // Undefined numeric values and combined flags give a ToString that names no field,
                // so they end up as an empty string.
                FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());

                if (fieldInfo != null)
                {
                    LocalizationKeyAttribute[] attribs = (LocalizationKeyAttribute[])fieldInfo.GetCustomAttributes(typeof(LocalizationKeyAttribute), false);

                    if (attribs.Any())
                    {
                        // Only the first attribute is used.
                        return attribs[0].GetLocalizedString((key, defaultValue) =>
                        {
                            return FramingLocalizationUtils.GetString(key, defaultValue);
                        });
                    }


                }
            }

            return string.Empty;
        }

    }
}
