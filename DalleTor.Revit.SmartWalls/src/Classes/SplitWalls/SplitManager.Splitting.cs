using System.Collections.Generic;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers;
using DalleTor.Revit.SmartWalls.UI.Views;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    public partial class SplitManager
    {
        /// <summary>
        /// FromStart when the wall was picked nearer the start of its location line, else FromEnd.
        /// </summary>
        public static SpacingType GetSpacingTypeByPickedEnd(Wall wall, XYZ pickedPoint)
        {
            Curve curve = ((LocationCurve)wall.Location).Curve;
            return pickedPoint == null || pickedPoint.DistanceTo(curve.GetEndPoint(0)) <= pickedPoint.DistanceTo(curve.GetEndPoint(1))
                ? SpacingType.FromStart
                : SpacingType.FromEnd;
        }

        /// <summary>
        /// Splits the wall at the core centres of the walls crossing it, in a transaction of its own.
        /// </summary>
        public Autodesk.Revit.UI.Result SplitByCoreCenter(List<Wall> walls, Wall wall)
        {
            SplitPointByCoreFacesProvider provider = SplitPointByCoreFacesProvider.Construct(_docH, wall, walls);
            if (provider == null)
                return Autodesk.Revit.UI.Result.Cancelled;

            _docH.StartTransaction(Localization.GetString("cSplitWallsByCoreCenter"), new SplitWallsFailuresPreprocessor(), null);
            SplitResult result = new WallsSpliterBySpacingType(_docH, provider).SplitWalls(new List<Wall> { wall }, SpacingType.Unknown);
            _docH.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
            return result.Result;
        }

        /// <summary>
        /// Tells the user why walls were not split and returns the text shown.
        /// </summary>
        public static string ComposeSplittingFailMessage(bool pointOutsideWall, bool distFromEndIsTooSmall, bool splitElementNotFound)
        {
            var lines = new List<string>();
            if (pointOutsideWall)
                lines.Add(Localization.GetString("messageSplitPointOutsideWall"));
            if (distFromEndIsTooSmall)
                lines.Add(Localization.GetString("messageSplitDistFromEndIsTooSmall"));
            if (splitElementNotFound)
                lines.Add(Localization.GetString("messageSplitElementNotFound"));

            string message = string.Join("\n", lines);
            if (lines.Count > 0)
                TaskDialog.Show(Localization.GetString("messageSomeWallsNotSplit"), message);
            return message;
        }

        /// <summary>
        /// Shows the vertical split settings and stores them on OK.
        /// </summary>
        public void OpenSplitSettings()
        {
            SplitSettings settings = SplitSettings.Load();
            using (var form = new SplitSettingsForm(_docH.Doc, settings))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    settings.Save();
            }
        }
    }
}
