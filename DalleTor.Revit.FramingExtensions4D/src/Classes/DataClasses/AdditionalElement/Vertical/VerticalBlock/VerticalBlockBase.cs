using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Common;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.VerticalBlock
{
    public static class VerticalBlockBase
    {
        /// <summary>
        /// The point a vertical member is measured from: the foot of the frame's start or end, or
        /// the start of the segment it is locked to. Null when there is none.
        /// </summary>
        public static XYZ GetZeroPoint(AdditionalVerticalCreateData createData, WallFramingManager frameManager,
            IVerticalElementLockToElementSettings lockSettings)
        {
            switch (lockSettings.LockDirectionForm)
            {
                case MeasureDirection.FromStart:
                    return frameManager.Frame.GetLeftEndFrameSegment().ProfileCurve.GetEndPoint(0);
                case MeasureDirection.FromEnd:
                    return frameManager.Frame.GetRightEndFrameSegment().ProfileCurve.GetEndPoint(0);
                default:
                    return createData.StartSegment?.SegmentLine?.GetEndPoint(0);
            }
        }
    }
}
