/*
 * Supplies the add-in's fixed product name strings and its ribbon icons, each icon built as a new
 * empty bitmap at 32 or 16 pixels.
 */
using System.Drawing;

namespace DalleTor.Revit.SmartWalls.Properties
{
    /// <summary>
    /// The add-in's resources; its icons are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static string ApplicationData_ProductC56
        {
            get { return "DalleTor"; }
        }

        internal static string ApplicationData_SubProductC56
        {
            get { return "SmartWalls"; }
        }

        internal static Bitmap SmartWalls
        {
            // Each read builds a new bitmap. SetBitmapForMainButton swaps this image with
            // RecommendedUpdate, which is also 32 by 32, so the main button keeps its size either
            // way.
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap icon_16x16_Help
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap icon_16x16_about1
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap RecommendedUpdate
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
