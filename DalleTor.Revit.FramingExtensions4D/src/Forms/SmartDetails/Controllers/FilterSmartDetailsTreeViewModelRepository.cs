using System;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    /// <summary>
    /// The user's tree filter, kept per user in one XML file.
    /// </summary>
    public class FilterSmartDetailsTreeViewModelRepository
    {
        public const string FileName = "FilterSmartDetailsTreeViewSettings.xml";

        /// <summary>
        /// The stored filter, read when Value is asked; null when none is stored.
        /// </summary>
        public Lazy<FilterSmartDetailsTreeViewModel> Get()
        {
            return new Lazy<FilterSmartDetailsTreeViewModel>(() =>
                ApplicationData.DeserializeXml(typeof(FilterSmartDetailsTreeViewModel), FileName, true) as FilterSmartDetailsTreeViewModel);
        }
    }
}
