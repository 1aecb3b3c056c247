using System;
using System.ComponentModel;
using Ac.Mui;

namespace DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Caption of an enum value: the description is the text of the key in the string table, or
    /// the default when the key is missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedAttribute : DescriptionAttribute
    {
        private readonly string _defaultValue;

        public LocalizedAttribute(string displayNameKey, string defaultValue) : base(displayNameKey)
        {
            _defaultValue = defaultValue;
        }

        /// <summary>
        /// DescriptionValue holds the key passed to the base constructor.
        /// </summary>
        public override string Description => Localization.GetString(DescriptionValue, _defaultValue);
    }

    /// <summary>
    /// A second, longer caption of an enum value. It is not a LocalizedAttribute, so a lookup of
    /// the caption never finds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedAttributeSecondary : DescriptionAttribute
    {
        private readonly string _defaultValue;

        public LocalizedAttributeSecondary(string displayNameKey, string defaultValue) : base(displayNameKey)
        {
            _defaultValue = defaultValue;
        }

        public override string Description => Localization.GetString(DescriptionValue, _defaultValue);
    }
}
