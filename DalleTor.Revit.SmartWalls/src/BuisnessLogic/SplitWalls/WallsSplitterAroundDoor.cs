using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.Classes;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
    /// <summary>
    /// Splits the host wall of each door at both edges of its opening, so the door stands in a
    /// piece of its own as wide as the opening; the gap, outside the opening, comes from the door
    /// split settings (Core.OpenDoorSplitSettings), the minimal distance from the split settings.
    /// </summary>
    public class WallsSplitterAroundDoor
    {
        private readonly DocumentContainer _docH;

        public WallsSplitterAroundDoor(DocumentContainer docH)
        {
            _docH = docH;
        }

        public SplitResult SplitWalls(List<FamilyInstance> doors)
        {
            SplitSettings settings = SplitSettings.Load();
            settings.Gap = new HorizontalSplitSettingsBySpacingRepositoryProvider().GetCurrentConfiguration().Gap;
            var result = new SplitResult();
            foreach (Wall wall in doors.Select(d => d.Host).OfType<Wall>().GroupBy(w => w.Id).Select(g => g.First()))
            {
                var info = new WallInfo(wall);
                IEnumerable<double> edges = doors.Where(d => d.Host.Id == wall.Id)
                    .SelectMany(d => new[] { info.InsertCentre(d) - (WallInfo.InsertWidth(d) + settings.Gap) / 2, info.InsertCentre(d) + (WallInfo.InsertWidth(d) + settings.Gap) / 2 });
                WallPieces.SplitAlongOrReport(_docH, info, edges, settings, result);
            }

            return result;
        }
    }
}
