namespace DalleTor.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// The kind of a CNC machining instruction.
    /// </summary>
    public enum CncCommand
    {
    }
}
