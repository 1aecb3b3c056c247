namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    public static class ArrayFromTopBottomUtils
    {
        public static bool IsFromTop(this ArrayFromTopBottom enu)
        {
            return enu == ArrayFromTopBottom.FromHigherElementInPairFromTop ||
                   enu == ArrayFromTopBottom.FromTop;
        }

        public static bool IsFromBottom(this ArrayFromTopBottom enu)
        {
            return enu == ArrayFromTopBottom.FromHigherElementInPairFromBottom ||
                   enu == ArrayFromTopBottom.FromBottom;
        }

        /// <summary>
        /// FromMiddle counts only here. IsFromTop and IsFromBottom both return false for it.
        /// </summary>
        public static bool IsFromBottomWithCenter(this ArrayFromTopBottom enu)
        {
            return IsFromBottom(enu) || enu == ArrayFromTopBottom.FromMiddle;
        }
    }
}
