/*
 * Builds a WPF pack URI to a PNG under the LoadFamilies image resources. The file is picked by the
 * tool frame host string and the configuration prefix. The URI is built only when the 2020 library
 * image system is active.
 */
using DalleTor.Wpf.Extensions.Base;
using DalleTor.Wpf.Styles;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class LoadFamiliesImageProvider
    {
        public string Provide()
        {
            if (GLOBAL_STATE.IsNew2020LibrarySystemImages())
            {
               return $"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\LoadFamilies\\{GLOBAL_STATE.GetToolFrameHostString()}\\{GLOBAL_PARAMETERS.CONF_PREFIX}.png";
            }
            // A null result leaves the model's Image unset, so the help window has no picture to
            // show.
            return null;
        }
    }
}
