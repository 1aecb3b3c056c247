using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
    /// <summary>
    /// Keeps each door and window on the piece that holds it (its centre along the wall, its
    /// bottom for a horizontal split); one on a new piece is placed again in that piece with its
    /// parameters. An opening that crosses a cut also cuts the piece beside it.
    /// </summary>
    public class WallInsertsRestorer : IWallInsertsRestorer
    {
        private const double Tolerance = 1e-6;
        private readonly DocumentContainer _docH;

        public WallInsertsRestorer(DocumentContainer docH)
        {
            _docH = docH;
        }

        public List<RestoredFamilyInstance> RestoreInserts(WallInfo wallInfo, List<WallSplitResult> splits)
        {
            var restored = new List<RestoredFamilyInstance>();
            foreach (FamilyInstance insert in wallInfo.Inserts)
            {
                // If any split is horizontal, every insert is placed by height. Otherwise it is
                // placed by its centre along the wall.
                bool horizontal = splits.Any(s => s.Horizontal);
                // Vertical example: centre 5, width 3 gives low 3.5, high 6.5 and position 5.
                // Horizontal example: bottom 2, height 7 gives low 2 and high 9, and the position
                // is nudged just above the bottom.
                double low = horizontal ? wallInfo.InsertBottom(insert) : wallInfo.InsertCentre(insert) - WallInfo.InsertWidth(insert) / 2;
                double high = low + (horizontal ? WallInfo.InsertHeight(insert) : WallInfo.InsertWidth(insert));
                double position = horizontal ? low + Tolerance : (low + high) / 2;

                // The first piece whose range holds the position wins. A position that falls in a
                // gap goes to the piece with the nearest end. First() throws when splits is empty,
                // so splits must not be empty while the wall has inserts.
                WallSplitResult host = splits.FirstOrDefault(s => s.From - Tolerance <= position && position <= s.To + Tolerance)
                    ?? splits.OrderBy(s => System.Math.Min(System.Math.Abs(s.From - position), System.Math.Abs(s.To - position))).First();
                // Only the first other piece the opening overlaps by more than the tolerance is
                // recorded. A third piece is not.
                WallSplitResult crossed = splits.FirstOrDefault(s => s != host && s.From < high - Tolerance && s.To > low + Tolerance);

                // An insert whose host is still the original wall is kept as it is. Any other is
                // re-created on its new piece.
                FamilyInstance instance = host.Wall.Id == wallInfo.Wall.Id ? insert : PlaceAgain(insert, host.Wall);
                restored.Add(new RestoredFamilyInstance
                {
                    Instance = instance,
                    Host = host.Wall,
                    CrossedPiece = crossed?.Wall,
                    AdditionalType = crossed == null
                        ? WallSplitInfoAdditionalType.Undefiend
                        : horizontal ? WallSplitInfoAdditionalType.IntersectingOpeningForReinsertHorizontal : WallSplitInfoAdditionalType.IntersectingOpeningForReinsertVertical,
                });
            }

            return restored;
        }

        public void AddVoidCuts(List<RestoredFamilyInstance> restoredInserts)
        {
            // A void cut is added only for inserts that cross into a second piece. That piece is
            // cut by the insert's instance.
            foreach (RestoredFamilyInstance restored in restoredInserts.Where(r => r.CrossedPiece != null))
            {
                InstanceVoidCutUtils.AddInstanceVoidCut(_docH.Doc, restored.CrossedPiece, restored.Instance);
            }
        }

        private FamilyInstance PlaceAgain(FamilyInstance insert, Wall host)
        {
            Document doc = _docH.Doc;
            // Revit requires the symbol to be active before NewFamilyInstance.
            if (!insert.Symbol.IsActive)
                insert.Symbol.Activate();

            FamilyInstance instance = doc.Create.NewFamilyInstance(((LocationPoint)insert.Location).Point, insert.Symbol, host,
                doc.GetElement(insert.LevelId) as Level, StructuralType.NonStructural);
            // Parameters are copied while the original still exists. It is deleted only
            // afterwards.
            WallPieces.CopyParameters(insert, instance);
            doc.Delete(insert.Id);
            return instance;
        }
    }
}
