using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Horizontal
{
    public static class AdditionalHorizontalLongNoggingsCreator
    {
        /// <summary>
        /// The foot of the start stud, which a horizontal member's height is measured from, and the
        /// direction it is measured in; null when the member has no start stud line.
        /// </summary>
        public static XYZ GetMeasureBasePoint(out XYZ vectorDirection, AdditionalElementCreateData createData, XYZ bottomToTop, TotalFrame frame)
        {
            vectorDirection = bottomToTop;
            Line line = createData.StartSegment?.SegmentLine;
            if (line == null)
            {
                return null;
            }

            XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
            return (end - start).DotProduct(bottomToTop) < 0 ? end : start;
        }
    }
}
