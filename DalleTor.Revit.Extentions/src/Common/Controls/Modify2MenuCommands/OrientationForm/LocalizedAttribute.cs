using System;
using DalleTor.SplitExtentions.HelperClasses;

namespace DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Caption of an enum value: the description is the text of the key in the string table, or
    /// the default when the key is missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedAttribute : LocalizedAttributeSplitExtensions
    {
        public LocalizedAttribute(string displayNameKey, string defaultValue) : base(displayNameKey, defaultValue)
        {
        }
    }

    /// <summary>
    /// A second, longer caption of an enum value. It is not a LocalizedAttribute, so a lookup of
    /// the caption never finds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedAttributeSecondary : LocalizedAttributeSplitExtensions
    {
        public LocalizedAttributeSecondary(string displayNameKey, string defaultValue) : base(displayNameKey, defaultValue)
        {
        }
    }
}
