/*
 * Chooses whether join lines are computed for the real frame or only for a preview.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Joins
{
    public enum LinesCalculationMode
    {
        RealInFrame,

        OnlyPreview,
    }
}
