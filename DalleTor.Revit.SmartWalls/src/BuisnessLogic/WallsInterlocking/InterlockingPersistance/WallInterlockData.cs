using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DalleTor.Revit.SmartWalls.Classes.DTO;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance
{
    /// <summary>
    /// What the interlocking did to a wall: the wall as it was before its first interlock
    /// (location ends, base and height, in feet) and the interlock of each of its ends. Key
    /// names the wall for its partners; it stays when the wall is rebuilt.
    /// </summary>
    public class WallInterlockData
    {
        public Guid Key { get; set; }
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
        public double BaseElevation { get; set; }
        public double Height { get; set; }
        public List<WallEndInterlockData> Ends { get; set; } = new List<WallEndInterlockData>();

        public XYZ GetOriginalEnd(int end)
        {
            return end == 0 ? new XYZ(StartX, StartY, BaseElevation) : new XYZ(EndX, EndY, BaseElevation);
        }

        public WallEndInterlockData GetEnd(int end)
        {
            return Ends.Find(e => e.End == end);
        }
    }

    /// <summary>
    /// The interlock of one wall end: the partner wall end, whether this wall has the top tooth,
    /// the elevation of the step between the teeth and the setting it was made by.
    /// </summary>
    public class WallEndInterlockData
    {
        public int End { get; set; }
        public Guid PartnerKey { get; set; }
        public int PartnerEnd { get; set; }
        public InterlockToothPosition ToothPosition { get; set; }
        public double StepElevation { get; set; }
        public EndInterlockSettings Settings { get; set; }
    }
}
