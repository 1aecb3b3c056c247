using DalleTor.ElementExtentions;
using DalleTor.Geometry.GeomAnalyzer;
using DalleTor.Geometry.GeomAnalyzer.ValueObjects;
using DalleTor.Helpers;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Revit.SmartWalls.Classes.Profile;
using DalleTor.Revit.SmartWalls.Classes.Profile.Interfaces;
using DalleTor.Revit.SmartWalls.Classes.Splits;
using DalleTor.Revit.SmartWalls.Services;
using DalleTor.Revit.UValue.ClassesNetF48;
using Autodesk.Revit.DB;
using DalleTor.BimCore;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsIterlocking;
using DalleTor.Revit.SmartWalls.Classes.DTO.Interfaces;
using DalleTor.CommonControls.Debugging.ValueObjects;
using DalleTor.Revit.ProgressBar.CustomActions;
using DalleTor.Revit.ProgressBar.ValueObjects;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using DalleTor.Revit.SmartWalls.Classes.MySplit;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using DalleTor.Revit.SmartWalls.ValueObjects;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking
{
    /// <summary>
    /// Tells the interlocking logic whether a split is created, updated, modified or moved.
    /// </summary>
    public enum InterlockUpdateType
    {
        New, Update, Modify, ChangePosition
    }
}
