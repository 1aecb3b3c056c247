using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing
{
    /// <summary>
    /// A frame on its host, with the frame's plane and directions.
    /// </summary>
    public class WallFramingManager
    {
        private WallFramingManager(Element frameHost, TotalFrame frame)
        {
            FrameHost = frameHost;
            Frame = frame;
            frame.InitGeometry(frameHost);
            DatumPlane = Plane.CreateByNormalAndOrigin(FramesVectors.LeftToRight.CrossProduct(FramesVectors.BottomToTop),
                frame.CommonWallFrameInfo.Origin);
        }

        public static WallFramingManager GetFrameManager(Element frameHost, TotalFrame frame)
        {
            return new WallFramingManager(frameHost, frame);
        }

        public Element FrameHost { get; }

        public TotalFrame Frame { get; }

        public Plane DatumPlane { get; }

        public FrameVectors FramesVectors
        {
            get { return Frame.CommonWallFrameInfo.FrameV; }
        }

        /// <summary>
        /// The frame's vertical line, from its foot to its top, at the point's place along the
        /// frame; null when the point lies beyond the frame's ends.
        /// </summary>
        public VerticalFrameSegment GetAdditionalVerticalFrameSegment(TotalFrame frame, XYZ point)
        {
            CommonWallFrameInfo info = frame.CommonWallFrameInfo;
            double position = (point - info.Origin).DotProduct(info.FrameV.LeftToRight);
            if (position < 0 || position > info.Length)
            {
                return null;
            }

            XYZ bottom = info.Origin + info.FrameV.LeftToRight * position;
            return new VerticalFrameSegment
            {
                ProfileCurve = Line.CreateBound(bottom, bottom + info.FrameV.BottomToTop * info.Height)
            };
        }
    }
}
