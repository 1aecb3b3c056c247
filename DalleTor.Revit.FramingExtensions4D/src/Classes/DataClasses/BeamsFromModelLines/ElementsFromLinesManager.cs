/*
 * Creates additional studs and horizontal noggings in a frame from model lines. Vertical lines
 * that lie on an additional vertical frame segment become studs. Each stud is added and updated at
 * once against the opening and external-element boxes. Horizontal lines are then trimmed at the
 * frame's left and right end segments. They are kept only if both ends touch a stud or an end
 * segment, and are then added as noggings before the whole frame is updated. The same
 * StartEndSegmentAndLine objects are changed in place throughout.
 */
using System.Collections.Generic;
using System.Linq;
using DalleTor.CollectionExtensions;
using DalleTor.Geometry;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Studs;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    public class ElementsFromLinesManager
    {
        private readonly WallFramingManager _frameManager;

        public ElementsFromLinesManager(WallFramingManager frameManager)
        {
            _frameManager = frameManager;
        }

        public void AddStudsAndNoggings(IEnumerable<ModelLine> modelLines)
        {
            // Each model line is projected onto the frame datum plane so distances are measured in
            // the frame's plane; non-straight curves give null here and are left out.
            var lines = modelLines.Select(x => _frameManager.DatumPlane.LineProjectationOnPlane(x.GeometryCurve as Line))
                .Where(x => x != null)
                .Select(x => new StartEndSegmentAndLine(new LineBeamAndSegmentUID(x, null, null, StudType.INVALID), null, null)).ToList();

            // Studs come first: AdditionalStudFromLine.Add writes each stud line's SegmentUID, and
            // GetHorizontalAdditional later copies that UID into the noggings' start and end
            // segments.
            List<StartEndSegmentAndLine> studs = GetStuds(lines);

            var studBuilder = new AdditionalStudFromLine(_frameManager);

            FramingUpdater updater = FramingUpdater.GetUpdaterForFrame(_frameManager.FrameHost, _frameManager.Frame);
            AdditionalStudUpdater additionalStudUpdater = new AdditionalStudUpdater(_frameManager.FrameHost.Document);

            // Both box sets are computed once and reused for every stud's update.
            var openingBoxes = FrameBoxes.GetOpeningBoxesNoHeightWidth(_frameManager);
            var externalElementBoxes = updater.GetOpeningBoxesFromElements(true);

            foreach (var stud in studs)
            {
                var createData = studBuilder.Add(stud);
                additionalStudUpdater.UpdateSingleAdditionalVerticalAdditionalElement(updater, createData,
                    _frameManager.Frame, _frameManager, openingBoxes, externalElementBoxes);
            }

            // GetHorizontalAdditional also appends the two end segments to studs.
            var horNoggings = GetHorizontalAdditional(lines, studs);
            var builder = new AdditionalHorizontalFromLine(_frameManager);
            horNoggings.ForEachExt(h => builder.Add(h));
            // A single Update for the whole frame runs after all noggings are added.
            updater.Update(_frameManager.Frame);
        }

        private List<StartEndSegmentAndLine> GetStuds(List<StartEndSegmentAndLine> lines)
        {
            List<StartEndSegmentAndLine> result = new List<StartEndSegmentAndLine>();

            // Directions are compared either way up, so a line drawn top-down also counts.
            var verticalLines = lines.Where(l =>
                VectorUtils.IsVectorsEqualAnySide(l.CurrentSegment.SegmentLine.Direction,
                    _frameManager.FramesVectors.BottomToTop));
            // Sets how close a line must be to the frame segment's profile line. A line with no
            // segment at its midpoint, or off that line by more than this, is not a stud.
            double tol = 0.1;
            foreach (var l in verticalLines)
            {
                Line line = l.CurrentSegment.SegmentLine;
                var frameSegment=_frameManager.GetAdditionalVerticalFrameSegment(_frameManager.Frame, line.GetMiddlePointOfCurve());
                if(frameSegment!=null)
                    if (frameSegment.ProfileCurve.GetLine().IsOnCurve(line,tol))
                    {
                        l.CurrentSegment.TypeOfStud = StudType.VerticalStud;
                        result.Add(l);
                    }
            }

            return result;
        }

        private List<StartEndSegmentAndLine> GetHorizontalAdditional(List<StartEndSegmentAndLine> lines,List<StartEndSegmentAndLine> studs)
        {
            List<StartEndSegmentAndLine> result = new List<StartEndSegmentAndLine>();
            // ToList matters here: the trims below replace SegmentLine on these same objects, and
            // the matching loop reads them afterwards.
            var horNoggings = lines.Where(l =>
                VectorUtils.IsVectorsEqualAnySide(l.CurrentSegment.SegmentLine.Direction,
                    _frameManager.FramesVectors.LeftToRight)).ToList();

            EndFrameSegment leftSide = _frameManager.Frame.GetLeftEndFrameSegment();
            EndFrameSegment rightSide = _frameManager.Frame.GetRightEndFrameSegment();
       
            // A line that crosses the left end segment is trimmed at a plane through that
            // segment's start point, with normal LeftToRight. The right side uses the negated
            // normal.
            horNoggings.Where(s => s.CurrentSegment.SegmentLine.IsCurvesIntersectingInAnyWay(leftSide.ProfileCurve.GetLine()))
                .ForEachExt(h =>
                {
                    h.CurrentSegment.SegmentLine = h.CurrentSegment.SegmentLine.TrimLineToPlane(Plane.CreateByNormalAndOrigin(
                        _frameManager.Frame.CommonWallFrameInfo.FrameV.LeftToRight, leftSide.ProfileCurve.GetStartPoint()), true);
                });

            horNoggings.Where(s => s.CurrentSegment.SegmentLine.IsCurvesIntersectingInAnyWay(rightSide.ProfileCurve.GetLine()))
                .ForEachExt(h =>
                {
                    h.CurrentSegment.SegmentLine = h.CurrentSegment.SegmentLine.TrimLineToPlane(Plane.CreateByNormalAndOrigin(
                        _frameManager.Frame.CommonWallFrameInfo.FrameV.LeftToRight.Negate(), rightSide.ProfileCurve.GetStartPoint()), true);
                });
            // The end segments join the caller's studs list so that noggings can end on them.
            // Their lines come from the profile curve and their UID is the segment's own.
            studs.Add(new StartEndSegmentAndLine(new LineBeamAndSegmentUID(leftSide.ProfileCurve.GetLine(),
                leftSide.UID, null, StudType.VerticalStud) { BeamIndexInSegment = "0" }, null, null));

            studs.Add(new StartEndSegmentAndLine(new LineBeamAndSegmentUID(rightSide.ProfileCurve.GetLine(),
                rightSide.UID, null, StudType.VerticalStud) { BeamIndexInSegment = "0" }, null, null));

            // Endpoint matching is ten times tighter than the 0.1 used for studs. Find takes the
            // first stud whose line holds the point.
            double tol = 0.01;
            foreach (var nog in horNoggings)
            {
                nog.CurrentSegment.TypeOfStud= StudType.HorAdditionalElementStud;
                Line ln = nog.CurrentSegment.SegmentLine;
                XYZ startPoint = ln.GetEndPoint(0);

                var start = studs.Find(s => s.CurrentSegment.SegmentLine.IsOnCurve(startPoint, tol));
                if (start != null)
                {
                    // Uses the matched stud's line and SegmentUID. A stud whose Add returned null
                    // still has a null SegmentUID here.
                    nog.StartSegment = new LineBeamAndSegmentUID(start.CurrentSegment.SegmentLine,
                        start.CurrentSegment.SegmentUID, null, StudType.VerticalStud)
                    { BeamIndexInSegment = "0" };

                    nog.StartSegment.GetSegmentBeamAndRefreshInfo(_frameManager.FrameHost.Document, _frameManager);
                }

                XYZ endPoint = ln.GetEndPoint(1);
                var end = studs.Find(s => s.CurrentSegment.SegmentLine.IsOnCurve(endPoint, tol));
                if (end != null)
                {
                    nog.EndSegment = new LineBeamAndSegmentUID(end.CurrentSegment.SegmentLine,
                        end.CurrentSegment.SegmentUID, null, StudType.VerticalStud)
                    { BeamIndexInSegment = "0" };
                    nog.EndSegment.GetSegmentBeamAndRefreshInfo(_frameManager.FrameHost.Document, _frameManager);
                }

                // A line with an unmatched end is left out, although its TypeOfStud and any
                // segment already found stay set.
                if (nog.StartSegment != null && nog.EndSegment != null)
                {
                    result.Add(nog);
                }
            }

            return result;
        }
    }
}
