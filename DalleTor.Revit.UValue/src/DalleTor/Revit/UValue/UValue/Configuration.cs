/*
 * Holds per-type U-value settings: heat-flow directions, an optional insulation profile and
 * air-layer ventilation. It stores them as XML text in a parameter of a Revit element type.
 * GetDefaultConfigurationByCategory gives a starting configuration whose internal heat-flow
 * direction depends on the category; Load reads the stored XML back, and Save serializes the
 * current instance into the same parameter.
 */
using Autodesk.Revit.DB;
using DalleTor.ElementUtils;
using DalleTor.Utilities.Extensions;
using System.IO;
using System.Xml.Serialization;

namespace DalleTor.Revit.UValue.UValue
{
    public class Configuration
    {
        public enum HeatFlowDirection
        {
            Undefined = 0,
            Horizontal = 1,
            Up = 2,
            Down = 3
        }

        /// <summary>
        /// Both heat-flow fields start as Up. A category default changes only the internal one.
        /// </summary>
        public HeatFlowDirection InternalSurfaceHeatFlowDirection = HeatFlowDirection.Up;

        public bool InsulationLayerProfileExists;
        public string InsulationLayerProfileMaterialId;
        public string InsulationLayerProfileMaterialName;

        public string InsulationLayerProfileTypeId;
        public string InsulationLayerProfileTypeName;

        public decimal InsulationLayerProfileSpacing;
        public decimal InsulationLayerProfileDepth;

        public bool AirLayerIsVentilated;

        public HeatFlowDirection AirLayerHeatFlowDirection = HeatFlowDirection.Up;


        public static Configuration GetDefaultConfigurationByCategory(Category category)
        {
            Configuration newConfiguration = new Configuration();

            // The category id is cast to BuiltInCategory, so only built-in categories can match a
            // case.
            BuiltInCategory catEnum = (BuiltInCategory)category.Id.IntOrLong();

            // Walls get Horizontal, floors and structural foundations get Down, and roofs and
            // ceilings get Up. Any other category keeps the Up default.
            switch (catEnum)
            {
                case BuiltInCategory.OST_Walls:
                    newConfiguration.InternalSurfaceHeatFlowDirection = HeatFlowDirection.Horizontal;
                    break;

                case BuiltInCategory.OST_Floors:
                    newConfiguration.InternalSurfaceHeatFlowDirection = HeatFlowDirection.Down;
                    break;
                
                case BuiltInCategory.OST_Roofs:
                    newConfiguration.InternalSurfaceHeatFlowDirection = HeatFlowDirection.Up;
                    break;

                case BuiltInCategory.OST_StructuralFoundation:
                    newConfiguration.InternalSurfaceHeatFlowDirection = HeatFlowDirection.Down;
                    break;

                case BuiltInCategory.OST_Ceilings:
                    newConfiguration.InternalSurfaceHeatFlowDirection = HeatFlowDirection.Up;
                    break;
            }

            return newConfiguration;
        }

        /// <summary>
        /// Returns null when the element type has no configuration parameter, when its value is
        /// null or empty, or when the XML does not deserialize into a Configuration.
        /// </summary>
        public static Configuration Load(ElementType elementType)
        {
            Configuration configuration = null;
            
            Parameter parameterUValueCfg = ParameterUtilsAc.GetParameter(elementType, Configurator.UValueConfiguarionParameterName);
            if (parameterUValueCfg != null)
            {
                string xmlString = parameterUValueCfg.AsString();
                
                if (xmlString != null && !string.IsNullOrEmpty(xmlString))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Configuration));

                    try
                    {
                        configuration = serializer.Deserialize(new StringReader(xmlString)) as Configuration;
                    }
                    catch
                    {

                    }
                    
                    
                }
            }

            return configuration;
        }

        /// <summary>
        /// Writes all public fields as XML into the element type's configuration parameter. If the
        /// type has no such parameter, nothing is written. Setting a Revit parameter needs an open
        /// transaction, so one must be started before calling this.
        /// </summary>
        public void Save(ElementType elementType)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Configuration));

            StringWriter stringWriter = new StringWriter();

            serializer.Serialize(stringWriter, this);

            Parameter parameterUValueCfg = ParameterUtilsAc.GetParameter(elementType, Configurator.UValueConfiguarionParameterName);
            if (parameterUValueCfg != null)
            {
                parameterUValueCfg.Set(stringWriter.ToString());
            }
        }

    }
}
