/*
 * Holds the part connection settings for one corner, split into L-connected and butt-connected
 * walls, each with a first and a second layer. Init replaces all four with new objects and then
 * labels them. InitDisplayAttributes sets each one's localized caption, image key and cleared
 * secondary image; the V flag changes only the L captions. GetSettings chooses one of the four
 * from a join's IsFirst flag and the caller's butt-or-L choice.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Sheathing;
using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class CornerConnectionSettings
    {
        /// <summary>
        /// As in the other fields, a fresh instance means GetSettings never hands back a null
        /// object unless a setter assigned one.
        /// </summary>
        private PartConnectionSettings _lConnectionFirstLayerSettings = new PartConnectionSettings();

        public PartConnectionSettings LConnectionFirstLayerSettings
        {
            get { return _lConnectionFirstLayerSettings; }
            set { _lConnectionFirstLayerSettings = value; }
        }

        private PartConnectionSettings _lConnectionSecondLayerSettings = new PartConnectionSettings();

        public PartConnectionSettings LConnectionSecondLayerSettings
        {
            get { return _lConnectionSecondLayerSettings; }
            set { _lConnectionSecondLayerSettings = value; }
        }

        private PartConnectionSettings _buttConnectionFirstLayerSettings = new PartConnectionSettings();

        public PartConnectionSettings ButtConnectionFirstLayerSettings
        {
            get { return _buttConnectionFirstLayerSettings; }
            set { _buttConnectionFirstLayerSettings = value; }
        }

        private PartConnectionSettings _buttConnectionSecondLayerSettings = new PartConnectionSettings();

        public PartConnectionSettings ButtConnectionSecondLayerSettings
        {
            get { return _buttConnectionSecondLayerSettings; }
            set { _buttConnectionSecondLayerSettings = value; }
        }


        /// <summary>
        /// Replaces all four objects, which drops any values they held. The numeric DisplayName
        /// values set here are overwritten straight away by InitDisplayAttributes(false) with the
        /// localized L-connection captions.
        /// </summary>
        public void Init()
        {
            LConnectionFirstLayerSettings = new PartConnectionSettings {DisplayName = "1"};
            LConnectionSecondLayerSettings = new PartConnectionSettings {DisplayName = "2"};
            ButtConnectionFirstLayerSettings = new PartConnectionSettings {DisplayName = "3"};
            ButtConnectionSecondLayerSettings = new PartConnectionSettings {DisplayName = "4"};
            InitDisplayAttributes(false);
        }

        /// <summary>
        /// Only the display fields are written here; connection values already held by the four
        /// objects stay as they are.
        /// </summary>
        public void InitDisplayAttributes(bool isVConnection)
        {
            ButtConnectionFirstLayerSettings.DisplayName = Localization.GetString("globalCaptionButtConnectedWall");
            ButtConnectionFirstLayerSettings.DisplayImage = "B1";
            ButtConnectionFirstLayerSettings.DisplayImageSecondary = "";

            ButtConnectionSecondLayerSettings.DisplayName = Localization.GetString("globalCaptionButtConnectedWallSecondLayer");
            ButtConnectionSecondLayerSettings.DisplayImage = "B2";
            ButtConnectionSecondLayerSettings.DisplayImageSecondary = "";
            LConnectionFirstLayerSettings.DisplayName = Localization.GetString("globalCaptionLConnectedWall");
            LConnectionFirstLayerSettings.DisplayImage = "L1";
            LConnectionFirstLayerSettings.DisplayImageSecondary = "";
            // The L caption is set first and then replaced when the flag is true, so a V
            // connection keeps the L1 image but shows the V caption.
            if (isVConnection)
            {
                LConnectionFirstLayerSettings.DisplayName = Localization.GetString("globalCaptionVConnectedWall");
            }

            LConnectionSecondLayerSettings.DisplayName = Localization.GetString("globalCaptionLConnectedWallSecondLayer");
            LConnectionSecondLayerSettings.DisplayImage = "L2";
            LConnectionSecondLayerSettings.DisplayImageSecondary = "";
            // Same override as for the first layer: with the flag true, the second layer keeps
            // image L2 and shows the V second-layer caption.
            if (isVConnection)
            {
                LConnectionSecondLayerSettings.DisplayName = Localization.GetString("globalCaptionVConnectedWallSecondLayer");
            }
        }

        /// <summary>
        /// Returns one of exactly four objects. For example, getButtConnected false with IsFirst
        /// false gives LConnectionSecondLayerSettings, and getButtConnected true with IsFirst true
        /// gives ButtConnectionFirstLayerSettings.
        /// </summary>
        internal PartConnectionSettings GetSettings(PartJoinInfo partJoinInfo, bool getButtConnected)
        {
            if (getButtConnected)
            {
                if (partJoinInfo.IsFirst) return ButtConnectionFirstLayerSettings;
                else return ButtConnectionSecondLayerSettings;
            }
            else
            {
                if (partJoinInfo.IsFirst) return LConnectionFirstLayerSettings;
                else return LConnectionSecondLayerSettings;
            }
        }
    }
}
