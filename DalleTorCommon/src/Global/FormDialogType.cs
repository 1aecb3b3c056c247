namespace DalleTor.Global
{
    /// <summary>
    /// Whether a form is shown as a dialog or stays open beside Revit.
    /// </summary>
    public enum FormDialogType
    {
        Modal,
        Modeless
    }
}
