using System.Collections.Generic;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Studs;
using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>
    /// Brings a frame's members in the model in line with what the frame lists: its additional
    /// studs and noggings are placed as framing family instances, and the members it placed and no
    /// longer lists are deleted. It lays out no studs or plates of its own.
    /// </summary>
    public class FramingUpdater
    {
        private readonly Element _frameHost;
        private readonly TotalFrame _frame;

        private FramingUpdater(Element frameHost, TotalFrame frame)
        {
            _frameHost = frameHost;
            _frame = frame;
        }

        public static FramingUpdater GetUpdaterForFrame(Element frameHost, TotalFrame frame)
        {
            return new FramingUpdater(frameHost, frame);
        }

        public void Update(TotalFrame frame)
        {
            UpdateFrame(frame, true);
        }

        /// <summary>
        /// Places the listed members, deletes the unlisted ones and, with persist set, saves the
        /// frame on its host. True when a listed member could not be placed, as no member type is
        /// loaded.
        /// </summary>
        public bool UpdateFrame(TotalFrame frame, bool persist)
        {
            frame.InitGeometry(_frameHost);
            var placed = new List<FamilyInstance>();
            bool failed = false;
            frame.InitAdditionalManagerIfEmpty();

            foreach (AdditionalVerticalCreateData vertical in frame.AdditionalElementsManager.Vertical)
            {
                FamilyInstance member = PlaceMember(vertical.CreatedSegment?.ProfileCurve as Line, vertical.Settings?.Block, vertical.ElementUID);
                vertical.ElementUID = member?.UniqueId;
                failed |= member == null;
                placed.Add(member);
            }

            foreach (AdditionalElementCreateData horizontal in frame.AdditionalElementsManager.Horizontal)
            {
                FamilyInstance member = PlaceMember(GetHorizontalLine(horizontal, frame), horizontal.NoggingSettings?.Block, horizontal.ElementUID);
                horizontal.ElementUID = member?.UniqueId;
                failed |= member == null;
                placed.Add(member);
            }

            List<string> placedUids = placed.Where(x => x != null).Select(x => x.UniqueId).ToList();
            FrameDeleter.Delete(frame.PlacedMemberUIDs.Except(placedUids).Select(_frameHost.Document.GetElement).OfType<FamilyInstance>(),
                _frameHost.Document);
            frame.PlacedMemberUIDs = placedUids;

            if (persist)
            {
                frame.PersistOn(_frameHost, frame.LayerInfo.MainLayer);
            }

            return failed;
        }

        /// <summary>
        /// Boxes around the members copied into the frame.
        /// </summary>
        public List<FrameBoxes> GetOpeningBoxesFromElements(bool copiedOnly)
        {
            return _frame.ExternalAdditionalFrameElements.CopiedFrameElements.GetAllBeams(_frameHost.Document)
                .Select(x => (x.Location as LocationCurve)?.Curve as Line).Where(x => x != null)
                .Select(FrameBoxes.FromLine).ToList();
        }

        /// <summary>
        /// Moves the member with the unique id onto the line, or places a new one there of the
        /// block's first type (or the first structural framing type loaded); null without a line
        /// or a type, and a missing type is logged.
        /// </summary>
        internal FamilyInstance PlaceMember(Line line, CustomConnectionBase block, string elementUid)
        {
            Document doc = _frameHost.Document;
            if (line == null)
            {
                return null;
            }

            if (elementUid != null && doc.GetElement(elementUid) is FamilyInstance existing && existing.Location is LocationCurve location)
            {
                location.Curve = line;
                return existing;
            }

            string typeUid = block?.Definition?.Items?.FirstOrDefault()?.TypeDefinition?.TypeUID;
            FamilySymbol symbol = (typeUid == null ? null : doc.GetElement(typeUid) as FamilySymbol)
                                  ?? new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol))
                                      .OfCategory(BuiltInCategory.OST_StructuralFraming).FirstElement() as FamilySymbol;
            if (symbol == null)
            {
                FramingMissingTypesErrorLoger.LogItems.Add(new AssemblyErrorLogItemFraming(ReportItemType.FramingTypeNotFoundInCurrentProject,
                    _frameHost.Id, FramingLocalizationUtils.GetString("warnFramingTypeNotFoundInCurrentProject")));
                return null;
            }

            if (!symbol.IsActive)
            {
                symbol.Activate();
            }

            return doc.Create.NewFamilyInstance(line, symbol, doc.GetElement(_frameHost.LevelId) as Level, StructuralType.Beam);
        }

        /// <summary>
        /// The line between the start and end stud at the member's height above the start stud's
        /// foot.
        /// </summary>
        private static Line GetHorizontalLine(AdditionalElementCreateData horizontal, TotalFrame frame)
        {
            XYZ bottomToTop = frame.CommonWallFrameInfo.FrameV.BottomToTop;
            XYZ start = DataClasses.AdditionalElement.Horizontal.AdditionalHorizontalLongNoggingsCreator.GetMeasureBasePoint(
                out XYZ direction, horizontal, bottomToTop, frame);
            Line endLine = horizontal.EndSegment?.SegmentLine;
            if (start == null || endLine == null)
            {
                return null;
            }

            XYZ startPoint = start + direction * horizontal.Offset;
            XYZ endFoot = endLine.GetEndPoint(0);
            XYZ endPoint = endFoot + direction * (startPoint - endFoot).DotProduct(direction);
            return startPoint.DistanceTo(endPoint) < 1e-6 ? null : Line.CreateBound(startPoint, endPoint);
        }
    }
}
