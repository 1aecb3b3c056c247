using System.Collections.Generic;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking;

namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    public partial class SplitManager
    {
        /// <summary>
        /// Resets the gaps of the interlock splits of the walls to those of the default interlock
        /// configuration, in a transaction of its own when none is open.
        /// </summary>
        public void ChangeGapDistanceToDefault(List<Wall> walls)
        {
            if (_docH.Doc.IsModifiable)
            {
                new WallsInterlockSplitManager(_docH).ChangeGapsToDefault(walls);
                return;
            }

            _docH.StartTransaction(Localization.GetString("commandChangeGapToDefault"), new SplitWallsFailuresPreprocessor());
            Result result = new WallsInterlockSplitManager(_docH).ChangeGapsToDefault(walls);
            _docH.CommitTransaction(result != Result.Succeeded);
        }
    }
}
