/*
 * Contract for restoring inserts on a split wall. AddVoidCuts takes a list of the same type that
 * RestoreInserts returns.
 */
using System.Collections.Generic;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
    public interface IWallInsertsRestorer
    {
        List<RestoredFamilyInstance> RestoreInserts(WallInfo wallInfo, List<WallSplitResult> splits);
        void AddVoidCuts(List<RestoredFamilyInstance> restoredInserts);
    }
}
