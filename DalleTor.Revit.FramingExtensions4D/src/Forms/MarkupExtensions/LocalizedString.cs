using System;
using System.Windows.Markup;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.MarkupExtensions
{
    /// <summary>
    /// Markup extension that gives the text of a key of the string table, for the captions that
    /// the tab templates write.
    /// </summary>
    public class LocalizedString : MarkupExtension
    {
        private readonly string _key;

        public LocalizedString(string key)
        {
            _key = key;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return FramingLocalizationUtils.GetString(_key);
        }
    }
}
