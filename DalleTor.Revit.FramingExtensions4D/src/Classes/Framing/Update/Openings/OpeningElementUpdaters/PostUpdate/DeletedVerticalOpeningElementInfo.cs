namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.OpeningElementUpdaters.PostUpdate
{
    /// <summary>
    /// A vertical member of an opening that its update deleted.
    /// </summary>
    public class DeletedVerticalOpeningElementInfo
    {
    }
}
