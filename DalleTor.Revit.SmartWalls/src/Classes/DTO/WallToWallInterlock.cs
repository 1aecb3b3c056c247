using Autodesk.Revit.DB;

namespace DalleTor.Revit.SmartWalls.Classes.DTO
{
    /// <summary>
    /// Two walls whose ends meet, by the end index of each (0 start, 1 end), and the interlock
    /// setting to give them; no setting keeps the one stored on the walls.
    /// </summary>
    public class WallToWallInterlockRequest
    {
        public Wall FirstWall { get; set; }
        public int FirstWallEnd { get; set; }
        public Wall SecondWall { get; set; }
        public int SecondWallEnd { get; set; }
        public WallEndInterlockConfiguration Config { get; set; }
    }

    /// <summary>
    /// The two walls as rebuilt with their teeth.
    /// </summary>
    public class WallToWallInterlockResponse
    {
        public Wall FirstWall { get; set; }
        public Wall SecondWall { get; set; }
    }
}
