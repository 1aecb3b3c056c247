/*
 * Extension methods that sort ArrayFromTopBottom values by direction, so a caller can test a
 * direction without listing every matching value.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    public static class ArrayFromTopBottomUtils
    {
        public static bool IsFromTop(this ArrayFromTopBottom arrayFrom)
        {
            return arrayFrom == ArrayFromTopBottom.FromHigherElementInPairFromTop ||
                   arrayFrom == ArrayFromTopBottom.FromTop;
        }

        public static bool IsFromBottom(this ArrayFromTopBottom arrayFrom)
        {
            // The bottom variant also names the higher element in the pair, so which element of
            // the pair is used does not change the direction result.
            return arrayFrom == ArrayFromTopBottom.FromHigherElementInPairFromBottom ||
                   arrayFrom == ArrayFromTopBottom.FromBottom;
        }

        /// <summary>
        /// FromMiddle counts only here. IsFromTop and IsFromBottom both return false for it.
        /// </summary>
        public static bool IsFromBottomWithCenter(this ArrayFromTopBottom arrayFrom)
        {
            return IsFromBottom(arrayFrom) || arrayFrom == ArrayFromTopBottom.FromMiddle;
        }
    }
}
