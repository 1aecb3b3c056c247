namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    using System;
    using System.CodeDom.Compiler;

    using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    public enum FontSizeEnumerationType
    {
        [Localized("globalCaptionDefault", "Default")]
        FSDefault,

        [Localized("globalCaptionVerySmall", "Very Small")]
        VerySmall,

        [Localized("globalCaptionSmall", "Small")]
        Small,

        [Localized("globalCaptionMedium", "Medium")]
        Medium,

        [Localized("globalCaptionLarge", "Large")]
        Large,

        [Localized("globalCaptionLarger", "Larger")]
        FS24,

        [Localized("globalCaptionVeryLarge", "Very Large")]
        FS32
    }
}
