using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// What all members of a frame share: the tool settings, and the frame's plane as the host
    /// gives it (its start, length, height and directions), which is not saved.
    /// </summary>
    public class CommonWallFrameInfo
    {
        public ToolsSettings ToolsSettings { get; set; } = new ToolsSettings();

        [XmlIgnore]
        public FrameVectors FrameV { get; set; } = new FrameVectors();

        [XmlIgnore]
        public XYZ Origin { get; set; } = XYZ.Zero;

        [XmlIgnore]
        public double Length { get; set; }

        [XmlIgnore]
        public double Height { get; set; }
    }

    public class FrameVectors
    {
        public XYZ LeftToRight { get; set; } = XYZ.BasisX;

        public XYZ BottomToTop { get; set; } = XYZ.BasisZ;
    }

    public class ToolsSettings
    {
        public bool EnableFormulasForWoodElements { get; set; }
    }
}
