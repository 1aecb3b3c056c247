/*
 * Runs the frame-by-lines command. Model lines that are already selected are taken, and the
 * selection is cleared. The user then picks a frame through one of its studs, and if no lines were
 * preselected they are picked next. The command returns Failed when no frame or no lines result;
 * otherwise it builds studs and noggings from the lines.
 */
using System.Linq;
using DalleTor.ElementUtils;
using DalleTor.ElementUtils.SelectionFilter;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    public class FrameByLinesService
    {
        public Result FrameByLines(UIDocument uiDoc)
        {
            var modelLines = SelectionUtils.GetElementsFromSelection(uiDoc, new ModelLineFilter()).Cast<ModelLine>()
                .ToList();

            SelectionUtils.ClearSelection(uiDoc);

            WallAndFrames wallAndFrames = WallStudSelectionManager.GetSingleFrameFromStud(uiDoc, true, false);
            TotalFrame frame = wallAndFrames?.Frames?.FirstOrDefault();

            if (frame == null)
                return Result.Failed;

            WallFramingManager frameManager = WallFramingManager.GetFrameManager(wallAndFrames.FrameHost, frame);

            // The prompt comes after the frame pick, so preselected lines skip it.
            if (!modelLines.Any())
                modelLines = new ModelLinesFromModelProvider(uiDoc).Provide().ToList();

            if (modelLines.Any())
            {
                ElementsFromLinesManager manager = new ElementsFromLinesManager(frameManager);
                manager.AddStudsAndNoggings(modelLines);
                return Result.Succeeded;
            }
            return Result.Failed;
        }
    }
}
