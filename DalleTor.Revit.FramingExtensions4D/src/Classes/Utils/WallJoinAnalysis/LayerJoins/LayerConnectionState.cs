/*
 * State of a layer at a join: none, passes through, connects, or already occupied.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils.WallJoinAnalysis.LayerJoins
{
    public enum LayerConnectionState
    {
        None,
        Pass,
        Connects,
        AlreadyOccupied
    }
}
