using System.Linq;
using System.Xml.Serialization;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// A line of a frame segment, the segment's id, the member placed on it and its stud type.
    /// </summary>
    public class LineBeamAndSegmentUID
    {
        public LineBeamAndSegmentUID()
        {
        }

        public LineBeamAndSegmentUID(Line segmentLine, string segmentUID, string segmentBeamUID, StudType typeOfStud)
        {
            SegmentLine = segmentLine;
            SegmentUID = segmentUID;
            SegmentBeamUID = segmentBeamUID;
            TypeOfStud = typeOfStud;
        }

        [XmlIgnore]
        public Line SegmentLine { get; set; }

        /// <summary>
        /// The line's end points, as the frame's XML keeps them.
        /// </summary>
        public double[] SegmentLinePoints
        {
            get => ToPoints(SegmentLine);
            set => SegmentLine = ToLine(value);
        }

        public string SegmentUID { get; set; }

        public string SegmentBeamUID { get; set; }

        public StudType TypeOfStud { get; set; }

        public string BeamIndexInSegment { get; set; }

        /// <summary>
        /// The member the frame placed on the segment; its id and line are taken into this info.
        /// Null for a segment with no member, such as a frame end.
        /// </summary>
        public FamilyInstance GetSegmentBeamAndRefreshInfo(Document doc, WallFramingManager frameManager)
        {
            string elementUid = frameManager.Frame.AdditionalElementsManager?.Vertical
                .FirstOrDefault(x => x.CreatedSegment?.UID == SegmentUID)?.ElementUID;
            var beam = elementUid == null ? null : doc.GetElement(elementUid) as FamilyInstance;
            if (beam != null)
            {
                SegmentBeamUID = beam.UniqueId;
                SegmentLine = (beam.Location as LocationCurve)?.Curve as Line ?? SegmentLine;
            }

            return beam;
        }

        internal static double[] ToPoints(Line line)
        {
            if (line == null)
            {
                return null;
            }

            XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
            return new[] { start.X, start.Y, start.Z, end.X, end.Y, end.Z };
        }

        internal static Line ToLine(double[] points)
        {
            return points == null || points.Length != 6
                ? null
                : Line.CreateBound(new XYZ(points[0], points[1], points[2]), new XYZ(points[3], points[4], points[5]));
        }
    }
}
