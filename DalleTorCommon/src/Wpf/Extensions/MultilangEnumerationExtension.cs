using System;
using System.Linq;
using System.Windows.Markup;
using DalleTor.Common.Model;

namespace DalleTor.Wpf.Extensions
{
    /// <summary>
    /// Markup extension that lists the values of an enum with the captions a subclass gives them,
    /// in declaration order or sorted by caption.
    /// </summary>
    public abstract class MultilangEnumerationExtension : MarkupExtension
    {
        private readonly Type _enumType;
        private readonly bool _sortByCaption;

        protected MultilangEnumerationExtension(Type enumType, bool sortByCaption)
        {
            _enumType = enumType;
            _sortByCaption = sortByCaption;
        }

        public abstract string GetMultilanguageString(object enumValue);

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var items = Enum.GetValues(_enumType).Cast<object>()
                .Select(x => new DisplayModel<object>(x.ToString(), GetMultilanguageString(x), x));

            return (_sortByCaption ? items.OrderBy(x => x.Name) : items).ToArray();
        }
    }
}
