using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    /// <summary>
    /// The assembly configurations saved in the user's settings, and what of them the document
    /// holds: title block types and template sheets.
    /// </summary>
    public class FrameAssemblyConfigurationSystem
    {
        public const string ConfigurationsFileName = "FrameAssemblyConfigurations.xml";

        private readonly Document _doc;

        public FrameAssemblyConfigurationSystem(Document doc)
        {
            _doc = doc;
            Configurations = ApplicationData.DeserializeXml(typeof(List<FrameAssemblyConfiguration>), ConfigurationsFileName, true) as List<FrameAssemblyConfiguration>
                             ?? new List<FrameAssemblyConfiguration>();
        }

        public List<FrameAssemblyConfiguration> Configurations { get; }

        /// <summary>
        /// The configuration named on the assembly, else the first one; null when there is none.
        /// </summary>
        public FrameAssemblyConfiguration GetConfiguration(MultiHostAssemblyInstanceInfo assemblyInfo)
        {
            return Configurations.FirstOrDefault(x => x.Name == assemblyInfo.ConfigurationName) ?? Configurations.FirstOrDefault();
        }

        public FamilySymbol GetTitleBlockType(FrameAssemblyConfiguration configuration)
        {
            return new FilteredElementCollector(_doc).OfClass(typeof(FamilySymbol)).OfCategory(BuiltInCategory.OST_TitleBlocks)
                .Cast<FamilySymbol>().FirstOrDefault(x => x.Name == configuration.TitleBlockName);
        }

        public ViewSheet GetTemplateSheet(FrameAssemblyConfiguration configuration)
        {
            return new FilteredElementCollector(_doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>()
                .FirstOrDefault(x => x.Name == configuration.TemplateSheetName);
        }
    }
}
