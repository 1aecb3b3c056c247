namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// Where a row of members is laid out from.
    /// </summary>
    public enum ArrayFromTopBottom
    {
        FromBottom = 0,
        FromTop = 1,
        FromMiddle = 2,
        FromHigherElementInPairFromBottom = 3,
        FromHigherElementInPairFromTop = 4
    }
}
