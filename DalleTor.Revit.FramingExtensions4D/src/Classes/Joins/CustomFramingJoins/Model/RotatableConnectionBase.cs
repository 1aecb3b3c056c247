namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A connection that may be rotated; its members are those of its custom connection.
    /// </summary>
    public class RotatableConnectionBase
    {
        public CustomConnectionBase CustomConnection { get; set; } = new CustomConnectionBase();
    }
}
