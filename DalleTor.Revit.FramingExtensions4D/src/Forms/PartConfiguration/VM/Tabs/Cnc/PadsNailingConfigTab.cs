/*
 * Sets up the Pads tab among the CNC configuration tabs. It gives the base class a tag, a
 * localized caption, and the image folder and base name, and calls SetDefaultImages at the end of
 * the constructor.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using System.Text;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class PadsNailingConfigTab : MouseMoveChangeImageTabBase
    {
        #region PUBLIC METHODS
        public PadsNailingConfigTab()
            : base()
        {
            // The tag string matches the class name.
            TAG = "PadsNailingConfigTab";
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component" +
                            "\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionPadsConfigTab","Pads");
            BaseImageName = "PadsNailing_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
        #endregion
    }
}
