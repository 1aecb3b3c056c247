using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementUtils.PartUtilities;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Parts;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using DalleTor.Revit.FramingExtensions4D.FramingJoins.JoinTypes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Sheathing
{
    /// <summary>
    /// Splits the parts of a frame host's layers into sheets, as the configuration of each layer
    /// names them. The split is the plainest one: sheets of the configured width and length laid
    /// from the configured side of the wall and from its bottom; openings, joins and the other
    /// settings do not move the cuts.
    /// </summary>
    public class PartSplitter
    {
        protected WallJoinInfo _startJoinInfo;
        protected WallJoinInfo _endJoinInfo;
        private FramingHost _framingHost;

        public PartSplitter(Document doc)
        {
        }

        public List<LayerAndParts> ExternalSheathingLayersAndParts { get; private set; } = new List<LayerAndParts>();

        public List<LayerAndParts> InternalSheathingLayersAndParts { get; private set; } = new List<LayerAndParts>();

        public List<LayerAndParts> NonSheathingLayersAndParts { get; private set; } = new List<LayerAndParts>();

        /// <summary>
        /// Gives the configuration of each layer.
        /// </summary>
        public IPartOrSheathingConfigurationVirtualRepository SheathingConfigRepository { get; set; }

        /// <summary>
        /// Sorts the parts of the frame host by the side of their layer.
        /// </summary>
        public void InitData(List<Part> partsToSplit, List<Part> allParts, FramingHost framingHost)
        {
            _framingHost = framingHost;
            var layers = framingHost.GetSheathingPartsWithLinkInfo(includeNonAssemblyLayers: true)
                .Select(l => new LayerAndParts(l.Layer, l.Parts.Where(p => allParts.Any(a => a.Id == p.Id)).ToList()))
                .ToList();

            ExternalSheathingLayersAndParts = layers.Where(l => l.IsExternalSheathing).ToList();
            InternalSheathingLayersAndParts = layers.Where(l => l.IsInternalSheathing).ToList();
            NonSheathingLayersAndParts = layers.Where(l => !l.IsExternalSheathing && !l.IsInternalSheathing).ToList();
        }

        /// <summary>
        /// Whether the part's layer is the first of its side counted from the frame; with
        /// readWallJoins, the joins at the frame host's start and end are read too.
        /// </summary>
        public PartJoinInfo GetPartJoinInfo(FramingHost framingHost, List<LayerAndParts> layersOnSide, bool isInternal, LayerAndParts layer, Part part, bool readWallJoins)
        {
            if (readWallJoins && framingHost.Host is Wall wall)
            {
                _startJoinInfo = WallJoinInfo.Create(wall, 0);
                _endJoinInfo = WallJoinInfo.Create(wall, 1);
            }

            var fromFrame = isInternal
                ? layersOnSide.OrderBy(l => l.Layer.LayerIndex)
                : layersOnSide.OrderByDescending(l => l.Layer.LayerIndex);
            return new PartJoinInfo(fromFrame.First() == layer);
        }

        /// <summary>
        /// Removes the earlier division of the part's layer and divides it again into the sheets
        /// of its configuration, which is then kept on the part.
        /// </summary>
        public Result ResetAndSplitSelectedPart(Part part, Document doc)
        {
            Part mostParentPart = part.GetPartsMostParentPart();
            int layerIndex = mostParentPart.get_Parameter(BuiltInParameter.DPART_LAYER_INDEX).AsInteger();
            var layer = _framingHost?.Layers.FirstOrDefault(l => l.LayerIndex == layerIndex);
            var configuration = layer == null ? null : SheathingConfigRepository?.GetConfiguration(layer);
            if (configuration == null || _framingHost.Host is not Wall wall)
                return Result.Failed;

            using (var transaction = new Transaction(doc, "Modify Part Split"))
            {
                transaction.Start();

                var partMaker = PartUtils.GetAssociatedPartMaker(doc, mostParentPart.Id);
                if (partMaker != null)
                    doc.Delete(partMaker.Id);

                PartUtils.DivideParts(doc, [mostParentPart.Id], [], GetDivisionCurves(wall, configuration), ElementId.InvalidElementId);
                new PartSplitInfoProvider().Save(mostParentPart, configuration);

                transaction.Commit();
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Vertical sheets stand their width along the wall, horizontal ones their length; the
        /// rows rise from the bottom by the other dimension.
        /// </summary>
        private static List<Curve> GetDivisionCurves(Wall wall, PartOrSheathingConfiguration configuration)
        {
            var line = (Line)((LocationCurve)wall.Location).Curve;
            var level = wall.Document.GetElement(wall.LevelId) as Level;
            double bottom = (level?.Elevation ?? 0) + wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble();
            double top = bottom + wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble();

            var dimensions = configuration.GetConfigurationVm().SheatingDimensionSettings;
            bool isHorizontal = configuration.DivisionProfileType == Split.Strategies.NRound.SplitPartPriorityMode.PrioritizeHorizontal;
            double along = isHorizontal ? dimensions.Horizontal.GetLength() : dimensions.Vertical.GetWidth();
            double up = isHorizontal ? dimensions.Horizontal.GetWidth() : dimensions.Vertical.GetLength();

            var curves = new List<Curve>();
            foreach (double x in GetCuts(line.Length, along, configuration.GetLayoutSettings().HorizontalSheatingPlacementDirection))
            {
                XYZ point = line.GetEndPoint(0) + line.Direction * x;
                curves.Add(Line.CreateBound(new XYZ(point.X, point.Y, bottom), new XYZ(point.X, point.Y, top)));
            }

            foreach (double z in GetCuts(top - bottom, up, HorizontalSheathingDirection.FromStart))
            {
                curves.Add(Line.CreateBound(new XYZ(line.GetEndPoint(0).X, line.GetEndPoint(0).Y, bottom + z), new XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, bottom + z)));
            }

            return curves;
        }

        /// <summary>
        /// The joints of sheets of the size laid over the length from its start, its end, or both
        /// towards the middle.
        /// </summary>
        private static IEnumerable<double> GetCuts(double length, double size, HorizontalSheathingDirection direction)
        {
            if (size <= 0)
                yield break;

            double limit = direction == HorizontalSheathingDirection.Both ? length / 2 : length;
            double cut = size;
            for (; cut < limit - 1e-9; cut += size)
            {
                if (direction != HorizontalSheathingDirection.FromEnd)
                    yield return cut;
                if (direction != HorizontalSheathingDirection.FromStart)
                    yield return length - cut;
            }

            // From both ends, a rest between the sheets wider than a sheet is cut in its middle.
            if (direction == HorizontalSheathingDirection.Both && length - 2 * (cut - size) > size + 1e-9)
                yield return length / 2;
        }
    }
}
