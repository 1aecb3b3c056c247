/*
 * Leader end condition of a smart tag. With [Flags] and Attached = 0, HasFlag(Attached) is true
 * for any value.
 */
using DalleTor.Wpf.Extensions.Attributes;
using System;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    [Flags]
    public enum LeaderEndConditionValues
    {
        [LocalizationKeyAttribute("globalCaptionAttached", "attached", "")]
        Attached = 0,

        [LocalizationKeyAttribute("globalCaptionFreeEndPoint", "free", "")]
        Free = 1
    }
}
