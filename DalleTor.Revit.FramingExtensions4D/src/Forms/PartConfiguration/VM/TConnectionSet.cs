/*
 * Wraps a CornerConnectionSettings for T connections and relabels it. InitDisplayAttributes first
 * applies the corner defaults without the part captions. It then overwrites both layer captions
 * with T-connection text and sets image keys T1 and T2, and because these come last they are the
 * values that remain.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class TConnectionSet
    {
        private CornerConnectionSettings settings = new CornerConnectionSettings();

        public CornerConnectionSettings Settings
        {
            get => settings;
            set => settings = value;
        }

        public void InitDisplayAttributes()
        {
            Settings.InitDisplayAttributes(false);
            Settings.LConnectionFirstLayerSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionTConnectedWall");
            Settings.LConnectionSecondLayerSettings.DisplayName =
                Ac.Mui.Localization.GetString("globalCaptionTConnectedWallSecondLayer");

            Settings.LConnectionFirstLayerSettings.DisplayImage = "T1";
            Settings.LConnectionSecondLayerSettings.DisplayImage = "T2";
        }
    }
}
