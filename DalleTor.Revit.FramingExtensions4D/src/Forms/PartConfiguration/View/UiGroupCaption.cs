using System.Xml.Serialization;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.View
{
    /// <summary>
    /// A settings group as a tab shows it: its caption and the suffixes of the 2D and 3D
    /// pictures shown while the mouse is over it. Set in code, not saved.
    /// </summary>
    public class UiGroupCaption : BindableBase
    {
        [XmlIgnore]
        public string DisplayName { get; set; }

        [XmlIgnore]
        public string DisplayImage { get; set; }

        [XmlIgnore]
        public string DisplayImageSecondary { get; set; }
    }
}
