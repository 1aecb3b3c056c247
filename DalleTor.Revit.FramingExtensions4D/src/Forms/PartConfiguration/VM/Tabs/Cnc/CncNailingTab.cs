/*
 * Sets up the CNC nailing tab's tag, localized caption, picture folder and picture base name, then
 * loads its default pictures. SetDefaultImages comes last because it needs the folder and name set
 * before it.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class CncNailingTab : MouseMoveChangeImageTabBase
    {
        public CncNailingTab()
        {
            TAG = "CncNailingTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
            BaseImagePath = @"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "CncNailing_Tab";

            SetDefaultImages();
        }
    }
}
