using System.Collections.Generic;
using System.Linq;

using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Providers
{
    /// <summary>
    /// Picks the configuration of the given name from a collection; a name none has gives a new,
    /// empty configuration of that name.
    /// </summary>
    public class MeasureConfigCollectionProviderByName : IValueProvider<IEnumerable<MeasureConfiguration>, MeasureConfiguration>
    {
        private readonly string _name;

        public MeasureConfigCollectionProviderByName(string name)
        {
            _name = name;
        }

        public MeasureConfiguration Provide(IEnumerable<MeasureConfiguration> configurations)
        {
            return configurations.FirstOrDefault(x => x.Name == _name) ?? new MeasureConfiguration { Name = _name };
        }
    }
}
