using System;
using Autodesk.Revit.DB;
using DalleTor.ElementUtils.PersistanceUtils;
using DalleTor.Repository.Configuration;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Parts
{
    /// <summary>
    /// How a part was split: the configuration applied, by name and GUID, and the whole
    /// configuration a modification of the split used.
    /// </summary>
    public class PartSplitInfo
    {
        public AppliedSplitConfigurationInfo AppliedSplitConfiguration { get; set; }

        public PartOrSheathingConfiguration Configuration { get; set; }
    }

    public class AppliedSplitConfigurationInfo : IXmlConfiguration
    {
        public string ConfigurationName { get; set; }

        public Guid GUID { get; set; }
    }

    /// <summary>
    /// Keeps a part's PartSplitInfo in its extensible storage.
    /// </summary>
    public class PartSplitInfoProvider
    {
        private static readonly GeneralElementSchema<PartSplitInfo> Schema =
            new GeneralElementSchema<PartSplitInfo>(new Guid("3B8F2D61-7C4E-4A9B-8E15-6D2F0A9C4B73"), "PartSplitInfo", "How a part was split", "PartSplitInfo");

        /// <summary>
        /// Null for a part that keeps no split info.
        /// </summary>
        public PartSplitInfo Provide(Part part)
        {
            return Schema.GetInfo(part);
        }

        public void Save(Part part, PartOrSheathingConfiguration configuration)
        {
            IXmlConfiguration applied = configuration.GetConfigurationVm();
            Schema.SaveInfo(part, new PartSplitInfo
            {
                AppliedSplitConfiguration = new AppliedSplitConfigurationInfo { ConfigurationName = applied.ConfigurationName, GUID = applied.GUID },
                Configuration = configuration,
            });
        }
    }
}
