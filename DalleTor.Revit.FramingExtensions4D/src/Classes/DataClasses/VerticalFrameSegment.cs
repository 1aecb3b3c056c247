using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// A vertical line of a frame that a member may stand on, by its id.
    /// </summary>
    public class VerticalFrameSegment
    {
        public string UID { get; set; }

        [XmlIgnore]
        public Curve ProfileCurve { get; set; }

        /// <summary>
        /// The curve's end points, as the frame's XML keeps them.
        /// </summary>
        public double[] ProfileCurvePoints
        {
            get => LineBeamAndSegmentUID.ToPoints(ProfileCurve as Line);
            set => ProfileCurve = LineBeamAndSegmentUID.ToLine(value);
        }
    }
}
