/*
 * A membrane nailing tab fixes all of its identity in the constructor: a constant tag, a localized
 * caption with "Membrane Nailing" passed as the default text, and an image folder and base name.
 * Images are initialized last, once the path and name are set.
 */
using System.Text;
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public MembraneNailingConfigTab()
        {
            TAG = "MembraneNailingConfigTab";

            DisplayName = FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");

            BaseImagePath = @"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "MembraneNailing_Tab";

            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {

        }
    }
}
