/*
 * Sets up the Rotated Plates tab of the CNC configuration with the same steps as the other CNC
 * tabs. The tag, image folder, localized caption and image base name are assigned, and
 * SetDefaultImages is called last.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using System.Text;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class RotatedPlatesNailingConfigTab : MouseMoveChangeImageTabBase
    {
        #region PUBLIC METHODS
        public RotatedPlatesNailingConfigTab()
            : base()
        {
            // TAG identifies this tab and is the same as the tab's class name.
            TAG = "RotatedPlatesNailingConfigTab";
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component" +
                            "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionRotatedPlatesConfigTab","Rotated Plates");
            // Shares the CNC image folder with the Nailers and Pads tabs, so only this name tells
            // the tabs' images apart.
            BaseImageName = "RotatedPlatesNailing_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
        #endregion
    }
}
