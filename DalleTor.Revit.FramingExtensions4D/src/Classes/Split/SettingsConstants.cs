/*
 * Gathers split-related names as public static string fields, so callers can refer to each text
 * through one field instead of repeating the literal; most values repeat their field's own name.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Split
{
    public static class SettingsConstants
    {
        public static string PlateNumber = "PlateNumber";

        public static string PlateRowNumber = "PlateRowNumber";

        /// <summary>
        /// The value spells TJoinerUID with one n, unlike the field name, so any text matching must
        /// use this value, not the field name's spelling.
        /// </summary>
        public static string TJoinnerUID = "TJoinerUID";

        public static string SplitBottom = "SplitBottom";

        public static string SplitTop = "SplitTop";

        public static string SplitingStudUID = "SplitingStudUID";

        /// <summary>
        /// split is a fixed distance from its reference element
        /// </summary>
        public static string SplitReasonIsAutoPlateSplitWithFreeDistance = "SplitReasonIsAutoPlateSplitWithFreeDistance";
        /// <summary>
        /// how far this split point is from the auto split point on plate row
        /// </summary>
        public static string AutoPlateSplitWithFreeDistanceSplitPoint = "AutoPlateSplitWithFreeDistanceSplitPoint";
        public static string IsSplitOnSlopedFrameByVerticallElement = "IsSplitOnSlopedFrameByVerticallElement";

        /// <summary>
        /// Start and End variants come in pairs here and in the next two groups, and each pair
        /// differs only by the word Start or End.
        /// </summary>
        public static string StartSplitInfo = "StartSplitInfo";
        public static string EndSplitInfo = "EndSplitInfo";

        public static string SimpleTSplitEndInfo = "SimpleTSplitEndInfo";
        public static string SimpleTSplitStartInfo = "SimpleTSplitStartInfo";
        public static string StartGapInLayerSplitInfo = "StartGapInLayerSplitInfo";
        public static string EndGapInLayerSplitInfo = "EndGapInLayerSplitInfo";

        public static string SettingsFromTJoinInstance = "SettingsFromTJoinInstance";

        /// <summary>
        /// The value is DiagonalBracesHeader rather than the field name.
        /// </summary>
        public static string HeaderBracesInfo = "DiagonalBracesHeader";
        public static string IndexOfNoggingsInNoggingManager = "IndexOfNoggingsInNoggingManager";

        public static string NoggingNumber = "NoggingNumber";
        public static string SplitReasonIsTJoinWithGap = "SplitReasonIsTJoinWithGap";
        public static string SplitIsFromLeftWallEnd = "SplitIsFromLeftWallEnd";
        public static string SplitFromFrameEndSettings = "SplitFromFrameEndSettings";
        public static string SplitFromAutoSplitPlateSettings = "SplitFromAutoSplitPlateSettings";
        /// <summary>
        /// This value is a prefix of SplitReasonIsAutoPlateSplitWithFreeDistance, so a prefix or
        /// containment match on it would also match that longer value.
        /// </summary>
        public static string SplitReasonIsAutoPlateSplit = "SplitReasonIsAutoPlateSplit";
        public static string SplitReasonIsAutoNoggingSplit = "SplitReasonIsAutoNoggingSplit";
    }
}
