/*
 * Categories of item that smart assembly dimensioning can measure, each with a caption. Every
 * named member except Unknown is a distinct single bit, from 0x1 to 0x10000, so members can be
 * combined with | and tested with &. For example, Openings | ClosedLoopHoles is 6, and (6 &
 * Openings) != 0. Unknown is 0 and sets no bit.
 */
using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    public enum DimensionableItemType
    {
        Unknown = 0x00000,
        [Localized("xx", "Hosted Concrete Element")]
        HostedElements = 0x0000001,
        [Localized("xx", "Opening")]
        Openings = 0x0000002,
        [Localized("xx", "Hole")]
        ClosedLoopHoles = 0x00004,
        [Localized("xx", "Total Dimension")]
        TotalDimenison = 0x0000008,
        [Localized("xx", "Standard Cut")]
        CutOpeningByDepth = 0x00000010,
        [Localized("xx", "NonStandard Cut")]
        CutOpeningNonStandart = 0x00000040,
        [Localized("xx", "Partial Cut")]
        CutHole = 0x00000080,
        [Localized("xx", "Rebar Bars")]
        Rebar = 0x00000800,
        [Localized("xx", "Sweep")]
        HostedMasses = 0x00000001000,
        [Localized("xx", "Gravity Point")]
        GravityPoint = 0x000002000,
        [Localized("xx", "Hosted Metal Element")]
        HostedSteelElements = 0x00004000,
        [Localized("xx", "Grid")]
        Grid = 0x00008000,
        [Localized("xx", "Smart Dimensions")]
        SmartDimensions = 0x00010000
    }
}
