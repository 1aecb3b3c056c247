/*
 * Sheathing nail layout: default, an extra nail at the end, or keeping the maximal spacing.
 * Default is 0 and is the zero value of the type.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum SheatNailingLayoutType
    {
        [LocalizationKey("globalCaptionDefault", "Default")]
        Default,
        [LocalizationKey("globalCaptionAddEndNail", "Add Nail on End")]
        AddEndNail,
        [LocalizationKey("globalCaptionMaximalSpacing", "Maximal Spacing")]
        KeepMaximumSpacing
    }
}
