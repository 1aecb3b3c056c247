namespace DalleTor.Global
{
    /// <summary>
    /// Why a browser form closed, so the caller knows what to do before it shows the form again.
    /// The wall joins items of the browser's context menu close it with the codes of the actions
    /// they stand for.
    /// </summary>
    public enum FormExitCodes
    {
        OK = 0,
        HiddenDocumentsChanged,
        PickCategories,
        AllAllow,
        AllDisAllow,
        AllChangeGap,
        AllowWallJoinsAtEnd = AllAllow,
        DisallowWallJoinsAtEnd = AllDisAllow,
        ChangeWallJoinsGapToDefault = AllChangeGap,
    }
}
