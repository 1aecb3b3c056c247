namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// The custom trimmers on the left and right side of an opening.
    /// </summary>
    public class CustomTrimmerType
    {
        public CustomConnectionBase CustomTypeLeft { get; set; }

        public CustomConnectionBase CustomTypeRight { get; set; }
    }
}
