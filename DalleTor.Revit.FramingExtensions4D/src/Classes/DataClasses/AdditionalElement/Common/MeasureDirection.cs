/*
 * Reference from which a position is measured, fixed at 0 to 4. It can be a selected stud, the
 * wall start or end, an inserted point, or a selected main frame stud.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Common
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum MeasureDirection
    {
        [Localized("globalCaptionFromSelectedStud", "From Selected Stud")]
        FromSelected = 0,
        [Localized("globalCaptionFromWallStart", "From Start of Wall")]
        FromStart = 1,
        [Localized("globalCaptionFromWallEnd", "From End of Wall")]
        FromEnd = 2,
        /// <summary>
        /// Unlike the other members, this one carries no caption attribute.
        /// </summary>
        FromInsertedPoint = 3,
        [Localized("globalCaptionFromSelectedExternalStud", "From Selected Main Frame Stud")]
        FromSelectedExternal = 4
    }
}
