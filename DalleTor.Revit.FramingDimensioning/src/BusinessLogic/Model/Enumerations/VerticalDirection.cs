namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Enumerations
{
    /// <summary>
    /// Side of a view on which a horizontal dimension is placed.
    /// </summary>
    public enum VerticalDirection
    {
        Bottom,
        Top
    }
}
