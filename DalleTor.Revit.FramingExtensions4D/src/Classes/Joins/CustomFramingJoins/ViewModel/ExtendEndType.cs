/*
 * When an end is extended: never, only in an L connection, only in a T connection, or in either
 * one. Each value carries a localization key and a caption.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel
{
    public enum ExtendEndType
    {
        [LocalizationKey("globalCaptionNone", "None", "")]
        None,
        [LocalizationKey("globalCaptionInLConnections", "in \"L\" Connection", "")]
        ExtendWhenLConnection,
        [LocalizationKey("globalCaptionInTConnections", "in \"T\" Connection", "")]
        ExtendWhenTConnection,
        [LocalizationKey("globalCaptionInLOrTConnections", "in \"L\" or \"T\" Connection", "")]
        ExtendWhenAnyConnection,
    }
}
