/*
 * Turns one horizontal line into an additional horizontal element of the frame. A copy of the
 * first nogging manager's settings is set to a long bay and given the line's start and end
 * segments. It is placed at the line's distance from the frame's measuring base point along
 * bottom-to-top. The element is appended to the frame's horizontal additional elements, with the
 * additional manager set up first if needed. Nothing is added when no base point is found.
 */
using System.Linq;
using DalleTor.Geometry;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Horizontal;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    internal class AdditionalHorizontalFromLine
    {
        private readonly TotalFrame _frame;

        public AdditionalHorizontalFromLine(WallFramingManager frameManager)
        {
            _frame = frameManager.Frame;
        }

        public void Add(StartEndSegmentAndLine line)
        {
            _frame.InitAdditionalManagerIfEmpty();
            var createData = GetBlockLockedToStartOfHost(line);
            if (createData != null)
                _frame.AdditionalElementsManager.Horizontal.Add(createData);
        }

        private AdditionalElementCreateData GetBlockLockedToStartOfHost(StartEndSegmentAndLine line)
        {
            AdditionalElementCreateData createData =
                new AdditionalElementCreateData(GetCustomBlock())
                {
                    AddType = AdditionalElementType.Horizontal,
                    Number = 1,
                    StartSegment = line.StartSegment,
                    EndSegment = line.EndSegment
                };
            XYZ vectorDirection;
            XYZ zeroPoint = AdditionalHorizontalLongNoggingsCreator.GetMeasureBasePoint(out vectorDirection, createData,
                _frame.CommonWallFrameInfo.FrameV.BottomToTop, _frame);

            if (zeroPoint == null)
                return null;

            // Measured along BottomToTop from the base point to the line origin. For example, an
            // origin 1.2 from the base point gives 1.2 in DistanceFromMeasureSegment, Offset and
            // Array1.Offset alike.
            double distanceInSegment = zeroPoint.GetDistance(line.CurrentSegment.SegmentLine.Origin,
                _frame.CommonWallFrameInfo.FrameV.BottomToTop);

            createData.DistanceFromMeasureSegment = createData.Offset = distanceInSegment;
            createData.NoggingSettings.Settings.Array1.Offset = distanceInSegment;
            return createData;
        }

        private NoggingSettings GetCustomBlock()
        {
            // Needs at least one nogging manager. The BayType change is applied to the CloneXML
            // result.
            NoggingSettings copy = ObjectCopier.CloneXML(_frame.NoggingManagers.Managers.FirstOrDefault().Settings);
            copy.Settings.BayType = NoggingBayType.Long;
            return copy;
        }
    }
}
