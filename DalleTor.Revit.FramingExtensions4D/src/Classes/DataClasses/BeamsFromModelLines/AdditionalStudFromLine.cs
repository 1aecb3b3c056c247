/*
 * Turns one vertical line into an additional stud of the frame. The default vertical stud info
 * seeds a single-member group, with its block copied from the defaults and locked from the start
 * of the frame. Its offset is the line's distance from the lock's zero point along left-to-right.
 * Add stores the new segment's UID on the line, then appends the stud to the frame's vertical
 * additional elements. It returns the data, or null when no zero point is found, so the caller can
 * update that stud at once.
 */
using System;
using DalleTor.Geometry;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Common;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.VerticalBlock;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Framing.Vertical.Stud;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    internal class AdditionalStudFromLine
    {
        private readonly TotalFrame _frame;
        private readonly WallFramingManager _frameManager;

        public AdditionalStudFromLine(WallFramingManager frameManager)
        {
            _frameManager = frameManager;
            _frame = _frameManager.Frame;
        }

        public AdditionalVerticalCreateData Add(StartEndSegmentAndLine line)
        {
            _frame.InitAdditionalManagerIfEmpty();
            var createData = GetBlockLockedToStartOfHost(line);
            if (createData != null)
            {
                // Writing the UID back lets ElementsFromLinesManager use it for noggings that end
                // on this stud line. When no data is built, the line keeps its earlier UID.
                line.CurrentSegment.SegmentUID = createData.CreatedSegment.UID;
                _frame.AdditionalElementsManager.Vertical.Add(createData);
            }
            return createData;
        }

        private AdditionalVerticalCreateData GetBlockLockedToStartOfHost(StartEndSegmentAndLine line)
        {
            var createData =
                new AdditionalVerticalCreateData(new AdditionalVerticalInfo(_frame.DefaultFrameInfo.DefaultVerticalStudsInfo))
                {
                    StartSegment = new LineBeamAndSegmentUID(null, "-1-", null, StudType.INVALID),
                    NumberInGroup = 1,
                    GroupUid = Guid.NewGuid().ToString()
                };

            createData.Settings.Block = ObjectCopier.CloneXML(_frame.DefaultFrameInfo.DefaultVerticalStudsInfo.Block);
            // The lock settings must be complete before GetZeroPoint reads them. The lock measures
            // from the start, and the start segment beam UID is set to FromStartEndOfFrame.
            createData.Settings.LockToElementSettings.LockDirectionForm = MeasureDirection.FromStart;
            createData.StartSegment.SegmentBeamUID = "FromStartEndOfFrame";

            var zeroPoint = VerticalBlockBase.GetZeroPoint(createData, _frameManager,
                createData.Settings.LockToElementSettings);
            if (zeroPoint == null)
                return null;

            double distanceInSegment = zeroPoint.GetDistance(line.CurrentSegment.SegmentLine.Origin,
                _frame.CommonWallFrameInfo.FrameV.LeftToRight);

            createData.Settings.LockToElementSettings.Offset = distanceInSegment;
            createData.Settings.LockToElementSettings.DistanceFromLock = createData.Settings.LockToElementSettings.Offset;

            createData.InitAndSetCurve(line.CurrentSegment.SegmentLine);
            return createData;
        }
    }
}
