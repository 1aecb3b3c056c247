using System.Collections.Generic;
using DalleTor.Common.Model;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories
{
    /// <summary>
    /// The dimension (or tag) types a rule can choose from, as shown in a list.
    /// </summary>
    public interface IDimensionTypesRepository
    {
        IEnumerable<DisplayModel> Get();
    }
}
