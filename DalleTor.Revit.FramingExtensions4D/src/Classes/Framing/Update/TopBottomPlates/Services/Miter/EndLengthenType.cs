/*
 * Whether a plate end's lengthening comes from the profile or is done by other elements.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public enum EndLengthenType
    {
        AutoCalculatedFromProfile,

        ExternallyLengthenedByOtherElements
    }
}
