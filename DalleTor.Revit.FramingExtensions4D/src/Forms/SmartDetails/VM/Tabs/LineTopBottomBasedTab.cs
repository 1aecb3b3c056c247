using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// Represents the line top bottom faces tab provider in the smart details dialog.
    /// inheits from <see cref="MouseMoveChangeImageTabBase"/>
    /// </summary>
    public class LineTopBottomBasedTab : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Initializes a new instance of the <see cref="LineTopBottomBasedTab"/> class.
        /// </summary>
        public LineTopBottomBasedTab()
        {
            // This tag identifies the top and bottom faces tab, so keep it distinct from the tags
            // of the other tabs.
            this.TAG = "LineTopBottomBasedTab";
            // Only the file name is localized, and the Tabs folder prefix stays fixed. Each
            // language variant must be embedded in that folder or the pack URI will not resolve.
            this.TabInnerImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
                DalleTor.Revit.FramingExtensions4D.Classes.Utils.LocalizedFileNameProvider
                .GetLocalizedFileName("LineBasedTopBottomFacesTree_Tab1_2D_X.png");
        }

        /// <param name="settings">Represents the settings assigned to the smart details dialog</param>
        public void RefreshTabImages(SmartDetailsConfiguration settings) { }
    }
}
