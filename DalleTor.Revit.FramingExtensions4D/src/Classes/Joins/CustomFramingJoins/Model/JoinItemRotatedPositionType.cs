/*
 * Where a rotated join item is placed: on the external, internal or center side, near or opposite
 * the connected wall, or outside those faces. Each value has a localization key and a default
 * caption.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    public enum JoinItemRotatedPositionType
    {
        [LocalizationKey("globalCaptionExternalSide", "External", "")]
        External,
        [LocalizationKey("globalCaptionInternalSide", "Internal", "")]
        Internal,
        [LocalizationKey("globalCaptionCenterSide", "Center", "")]
        Center,
        /// <summary>
        /// The name Automatic is shown to users as Near Connected Wall, so the name and the visible
        /// text differ.
        /// </summary>
        [LocalizationKey("globalCaptionAutomaticSide", "Near Connected Wall", "")]
        Automatic,
        /// <summary>
        /// Its caption adds + Depth to Automatic's Near Connected Wall.
        /// </summary>
        [LocalizationKey("globalCaptionAutomaticDepthByJoiningSide", "Near Connected Wall + Depth", "")]
        AutomaticDepthByJoining,
        [LocalizationKey("globalCaptionExternalOutside", "External Outside", "")]
        ExternalOutside,
        [LocalizationKey("globalCaptionInternalOutside", "Internal Outside", "")]
        InternalOutside,
        [LocalizationKey("globalCaptionCenterExternal", "Center External", "")]
        CenterExternal,
        [LocalizationKey("globalCaptionCenterInternal", "Center Internal", "")]
        CenterInternal,
        /// <summary>
        /// Its caption reads Outside Near Connected Wall, matching the trailing note.
        /// </summary>
        [LocalizationKey("globalCaptionOutsideByJoiningSide", "Outside Near Connected Wall", "")]
        OutsideNearConnectedWall, // Outside near connected wall
        [LocalizationKey("globalCaptionOppositeSideOfConnectedWall", "Opposite Side Of Connected Wall", "")]
        OppositeSideOfConnectedWall,
    }
}
