using System.Collections.Generic;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Studs
{
    /// <summary>
    /// A box in a frame that members keep out of.
    /// </summary>
    public class FrameBoxes
    {
        public FrameBoxes(XYZ min, XYZ max)
        {
            Min = min;
            Max = max;
        }

        public XYZ Min { get; }

        public XYZ Max { get; }

        /// <summary>
        /// One box at the place of each opening the host holds, without its height and width.
        /// </summary>
        public static List<FrameBoxes> GetOpeningBoxesNoHeightWidth(WallFramingManager frameManager)
        {
            return new FilteredElementCollector(frameManager.FrameHost.Document).OfClass(typeof(FamilyInstance))
                .Cast<FamilyInstance>().Where(x => x.Host?.Id == frameManager.FrameHost.Id)
                .Select(x => x.Location).OfType<LocationPoint>().Select(x => new FrameBoxes(x.Point, x.Point)).ToList();
        }

        /// <summary>
        /// The box around a member's line.
        /// </summary>
        public static FrameBoxes FromLine(Line line)
        {
            XYZ a = line.GetEndPoint(0), b = line.GetEndPoint(1);
            return new FrameBoxes(new XYZ(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), System.Math.Min(a.Z, b.Z)),
                new XYZ(System.Math.Max(a.X, b.X), System.Math.Max(a.Y, b.Y), System.Math.Max(a.Z, b.Z)));
        }
    }
}
