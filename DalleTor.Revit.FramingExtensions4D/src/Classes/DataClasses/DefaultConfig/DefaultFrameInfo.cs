/*
 * Holds the defaults a frame starts from: the common framing settings with the configuration type,
 * and the settings for additional vertical studs. Both start as new instances.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Framing.Vertical.Stud;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// The defaults a frame's configuration gives its members.
    /// </summary>
    public class DefaultFrameInfo
    {
        public DefaultCommonFramingSettings DefaultCommonFramingSettings { get; set; } = new DefaultCommonFramingSettings();

        public AdditionalVerticalInfo DefaultVerticalStudsInfo { get; set; } = new AdditionalVerticalInfo();
    }

    public class DefaultCommonFramingSettings
    {
        public ConfigurationType ConfigType { get; set; }
    }
}
