/*
 * Kinds of frame dimension instances, with explicit values. AdditionalStuds is 9 even though it is
 * listed fourth, and only the first four members carry a Description.
 */
using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum FrameDimensionInstanceType
    {
        [Description("Frame: horizontal")]
        Horizontal = 1,

        [Description("Frame: vertical")]
        Vertical = 2,

        [Description("Studs")]
        Studs = 3,

        [Description("Additional Studs")]
        AdditionalStuds = 9,

        FrameWidth = 4,

        FrameHeight = 5,

        VerticalOpening = 6,

        HorizontalOpenings = 7,

        Nogging = 8,

        HorizontalAdditionalElements = 10
    }
}
