namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A connection built from layered members; its definition lists the members and their types.
    /// </summary>
    public class CustomConnectionBase
    {
        public CustomJoinDefinition Definition { get; set; } = new CustomJoinDefinition();
    }
}
