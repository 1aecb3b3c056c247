/*
 * Spacing rule for arrayed elements, with values fixed at 0 to 12. Each member is described by a
 * DescriptionAttribute, a localized caption, or both.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    using System.ComponentModel;

    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum SpacingType
    {
        [Description("Use for First")]
        [Localized("globalCaptionUseForFirst", "Use for First")]
        Start = 0,
        [Description("Use for Last")]
        [Localized("globalCaptionUseForLast", "Use for Last")]
        End = 1,
        [Description("Use for Both")]
        [Localized("globalCaptionUseForBoth", "Use for Both")]
        Both = 2,
        [Description("Use Free for Both")]
        [Localized("globalCaptionUseForBothxxxx", "Use Free for Both")]
        FreeBoth = 3,
        /// <summary>
        /// Values 0 to 3 carry both attributes, 4 to 8 carry only a Description, and 9 to 12 carry
        /// only a localized caption. The text found therefore depends on which attribute a reader
        /// looks up.
        /// </summary>
        [Description("From First Selected")]
        FromSelected = 4,
        [Description("Middle")]
        Middle = 5,
        [Description("Maximal Spacing")]
        MaximalSpacing = 6,
        [Description("From Middle")]
        ArrayFromMiddle = 7,
        [Description("By Middle and Array")]
        ByMiddleAndArray = 8,
        [Localized("globalCaptionStudInCenter", "Stud in Center")]
        ElementInCenter = 9,
        [Localized("globalCaptionSpacingInCenter", "Spacing in Center")]
        SpacingInCenter = 10,
        [Localized("globalCaptionStudLastCentered", "Last Centered")]
        LastCentered = 11,

        [Localized("globalCaptionStudFirstCentered", "First Centered")]
        FirstCentered = 12
    }
}
