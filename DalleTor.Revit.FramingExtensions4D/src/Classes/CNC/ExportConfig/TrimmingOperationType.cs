/*
 * Two trimming operations. Localized here binds to the attribute from the OrientationForm
 * namespace, not to the one in Classes.Utils.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

    public enum TrimmingOperationType
    {
        [Localized("globalCaptionPSG", "PSG")]
        PSG,
        [Localized("globalCaptionPAF", "PAF")]
        PAF
    }
}
