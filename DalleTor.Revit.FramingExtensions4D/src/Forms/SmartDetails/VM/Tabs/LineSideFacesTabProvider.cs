using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// Represents the line side faces tab provider in the smart details dialog.
    /// inheits from <see cref="MouseMoveChangeImageTabBase"/>
    /// </summary>
    public class LineSideFacesTabProvider : MouseMoveChangeImageTabBase
    {
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Initializes a new instance of the <see cref="LineSideFacesTabProvider"/> class.
        /// </summary>
        public LineSideFacesTabProvider()
        {
            // This tag identifies the side faces tab among the dialog's tabs, so keep it distinct
            // from the tags of the other tabs.
            this.TAG = "LineSideFacesTab";
            // Only the file name is localized, and the Tabs folder prefix stays fixed. Each
            // language variant must be embedded in that folder or the pack URI will not resolve.
            this.TabInnerImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
                DalleTor.Revit.FramingExtensions4D.Classes.Utils.LocalizedFileNameProvider
                .GetLocalizedFileName("LineBasedSideFacesTree_Tab1_2D_X.png");

        }

        /// <param name="settings">Represents the settings assigned to the smart details dialog</param>
        public void RefreshTabImages(SmartDetailsConfiguration settings) { }
    }
}
