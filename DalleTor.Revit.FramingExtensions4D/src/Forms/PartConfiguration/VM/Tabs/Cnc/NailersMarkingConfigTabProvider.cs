/*
 * Configures a CNC settings tab for position marking of nailers. The constructor fills in a tag, a
 * localized caption, and the pack URI folder and base name of the tab's images, then calls
 * SetDefaultImages.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        #region PUBLIC METHODS
        public NailersMarkingConfigTabProvider()
            : base()
        {
            TAG = "NailersMarkingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionNailersMarking","Position Marking");
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component" +
                            "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "NailersMarking_Tab";
            // Comes after BaseImagePath and BaseImageName are set in this constructor.
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
        #endregion
    }
}
