namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Enumerations
{
    /// <summary>
    /// Side of a view on which a vertical dimension is placed.
    /// </summary>
    public enum HorizontalDirection
    {
        Left,
        Right
    }
}
