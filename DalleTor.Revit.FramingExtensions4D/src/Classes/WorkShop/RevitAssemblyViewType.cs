/*
 * Lists the kinds of assembly view, schedule and sheet a view configuration can request, each
 * tagged with a localization key and an English caption. Every member has an explicit number, so
 * the numbers, not the declaration order, identify members, and members can be moved without their
 * values changing.
 */
using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using DalleTor.Wpf.Extensions.Attributes;

using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
   public enum RevitAssemblyViewType
    {
        /// <summary>
        /// Invalid is declared first but numbered 8; no member has value 0, so
        /// default(RevitAssemblyViewType) and any uninitialized field hold an unnamed value rather
        /// than Invalid.
        /// </summary>
        [LocalizationKeyAttribute("enumValueInvalid", "-- None --", "")]
        Invalid = 8,

        [LocalizationKeyAttribute("enumValueTreeDOrtho", "3D Ortho", "")]
        TreeDOrtho = 1,

        [LocalizationKeyAttribute("enumValuePlanDetail", "Plan Detail", "")]
        PlanDetail = 2,

        [LocalizationKeyAttribute("enumValueDetailSectionA", "Detail Section A", "")]
        DetailSectionA = 3,

        [LocalizationKeyAttribute("enumValueDetailSectionB", "Detail Section B", "")]
        DetailSectionB = 4,

        [LocalizationKeyAttribute("enumValueSchedulePartList", "Part List", "")]
        SchedulePartList = 5,

        [LocalizationKeyAttribute("enumValueScheduleMaterialakeoff", "Material Takeoff", "")]
        ScheduleMaterialakeoff = 6,

        [LocalizationKeyAttribute("enumValueSheet", "Sheet", "")]
        Sheet = 7,

        #region
        /// <summary>
        /// Elevation members occupy 9 to 14, directly after Invalid at 8.
        /// </summary>
        [LocalizationKeyAttribute("enumValueElevationTop", "Elevation Top", "")]
        ElevationTop = 9,

        [LocalizationKeyAttribute("enumValueElevationBottom", "Elevation Bottom", "")]
        ElevationBottom = 10,

        [LocalizationKeyAttribute("enumValueElevationRight", "Elevation Right", "")]
        ElevationRight = 11,

        [LocalizationKeyAttribute("enumValueElevationLeft", "Elevation Left", "")]
        ElevationLeft = 12,

        [LocalizationKeyAttribute("enumValueElevationFront", "Elevation Front", "")]
        ElevationFront = 13,

        [LocalizationKeyAttribute("enumValueElevationBack", "Elevation Back", "")]
        ElevationBack = 14,
        #endregion

        [LocalizationKeyAttribute("enumValueLegend", "Legend", "")]
        Legend = 15,

        [LocalizationKeyAttribute("enumValueSingleCategorySchedule", "Schedule", "")]
        SingleCategorySchedule = 16,

        #region
        /// <summary>
        /// Members 17 to 19 are further detail section and plan detail variants; the next free
        /// number is 20.
        /// </summary>
        [LocalizationKeyAttribute("enumValueDetailSectionABack", "Detail Section Back (A)", "")]
        DetailSectionABack = 17,

        [LocalizationKeyAttribute("enumValueDetailSectionBRight", "Detail Section Left (B)", "")]
        DetailSectionBRight = 18,

        [LocalizationKeyAttribute("enumValuePlanDetailUp", "Plan Detail Up", "")]
        PlanDetailUp = 19,
        #endregion
    }
}
