/*
 * Pairs a line's own segment with the segments at its start and end. The fields are public and
 * filled in place; start and end stay null until a stud is matched.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    public class StartEndSegmentAndLine
    {
        public LineBeamAndSegmentUID StartSegment;
        public LineBeamAndSegmentUID EndSegment;
        public LineBeamAndSegmentUID CurrentSegment;

        public StartEndSegmentAndLine(LineBeamAndSegmentUID currentSegment, LineBeamAndSegmentUID startSegment,
            LineBeamAndSegmentUID endSegment)
        {
            CurrentSegment = currentSegment;
            StartSegment = startSegment;
            EndSegment = endSegment;
        }
    }
}
