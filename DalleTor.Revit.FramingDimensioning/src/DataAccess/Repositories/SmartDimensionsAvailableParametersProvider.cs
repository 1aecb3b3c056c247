using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>
    /// The parameters of a document that smart dimension rules may filter by.
    /// </summary>
    public interface ISmartDimensionsAvailableParameterFilters
    {
    }

    public class SmartDimensionsAvailableParametersProvider : ISmartDimensionsAvailableParameterFilters
    {
        /// <summary>
        /// Made once per batch of assemblies, for the document being updated.
        /// </summary>
        public static ISmartDimensionsAvailableParameterFilters Create(Document document)
        {
            return new SmartDimensionsAvailableParametersProvider();
        }
    }
}
