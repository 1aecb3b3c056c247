using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using System;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    /// <summary>
    /// Parameters that can be picked for priority rules. The values are all negative and set by
    /// hand: some match the Revit built-in parameter named by the member, and others are values of
    /// this add-in such as FamilyName or CustomWidthAndHeight. Stored choices hold these numbers,
    /// so none may change or repeat.
    /// </summary>
    public enum CustomBuiltInParameters
    {
        /// <summary>Non set</summary>
        [Localized("xx", "-- None --")]
        INVALID = -9,

        /// <summary>Family Name</summary>
        [Localized("xx", "Family Name")]
        FamilyName = -99,

        /// <summary>Family and Type</summary>
        [Localized("xx", "Family Name and Type")]
        FamilyNameAndType = -999,

        /// <summary>Type</summary>
        [Localized("xx", "Type")]
        Type = -9999,

        /// <summary>
        /// Built-in accessor for reading the UniformatCode parameter.
        /// This property is read-only and cannot be set.
        /// </summary>
        [Localized("xx", "Assembly Code")]
        UNIFORMAT_CODE = -1002500,

        /// <summary>
        /// Built-in accessor for reading the UniformatDescription parameter.
        /// This property is read-only and cannot be set.
        /// </summary>
        [Localized("xx", "Assembly Description")]
        UNIFORMAT_DESCRIPTION = -1002501,

        /// <summary>
        /// Display text comes from the Localized caption, not the member name.
        /// </summary>
        [Localized("xx", "Description")]
        ALL_MODEL_DESCRIPTION = -1010103,

        [Localized("xx", "Keynote")]
        KEYNOTE_PARAM = -1140422,

        /// <summary>
        /// Built-in accessor for reading the Model parameter.
        /// This property is read-write.
        /// </summary>
        [Localized("xx", "Model")]
        ALL_MODEL_MODEL = -1010109,

        [Localized("xx", "Type Comments")]
        ALL_MODEL_TYPE_COMMENTS = -1010105,

        [Localized("xx", "Type Mark")]
        ALL_MODEL_TYPE_MARK = -1001405,

        /// <summary>Door Cost</summary>
        [Localized("xx", "Cost")]
        DOOR_COST = -1001205,

        [Localized("xx", "Manufacturer")]
        ALL_MODEL_MANUFACTURER = -1010108,

        [Localized("xx", "URL")]
        ALL_MODEL_URL = -1010104,

        /// <summary>
        /// Not a Revit parameter, but a combined value produced by the add-in.
        /// </summary>
        [Localized("xx", "Width x Height")]
        CustomWidthAndHeight = -888,

        [Localized("xx", "Rebar Number")]
        RebarNumber = -115461 
    }
}
