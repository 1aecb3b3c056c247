/*
 * Configuration contract that persists FrameConfigurationData and exposes a structural material
 * type.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.LayeredConfigs
{
    using System.Xml.Serialization;

    using DalleTor.Geometry.Extensions;
    using DalleTor.Repository.Configuration;
    using DalleTor.Revit.Extentions.Common;
    using DalleTor.Revit.Extentions.Common.Serializations.RuleParameters;
    using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;

    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    /// <summary>
    /// T is covariant (out) because it appears only as the result of Persist. An instance for a
    /// derived T can therefore be used where a base T is expected.
    /// </summary>
    public interface IXmlConfigurationBaseWithConfigurationData<out T> : IXmlConfigurationBase, 
        IXmlConfiguration
    {
        T Persist(FrameConfigurationData confData, string name = "", bool getPerisitedItemBack = false);

        StructuralMaterialType MeterialType { get; set; }
    }
}
