using System.Collections.Generic;
using System.Linq;
using DalleTor.Common.Model;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base
{
    /// <summary>
    /// Base of the dimensioning configuration view models.
    /// </summary>
    public abstract class ViewModelBaseForDetails : ViewModelBaseWithUIValidation
    {
        /// <summary>
        /// The item of the loaded list that has the stored type's key, so a combo box shows it as
        /// chosen; a type the list lacks (deleted from the document) gives the repository's first.
        /// </summary>
        protected DisplayModel LoadDimensionDisplayModels(IDimensionTypesRepository repository,
            IEnumerable<DisplayModel> loaded, DisplayModel stored)
        {
            return loaded?.FirstOrDefault(x => x.Guid == stored?.Guid) ?? repository.Get().FirstOrDefault();
        }
    }
}
