/*
 * Where a custom join item sits across the wall: standard, the inner or outer face of side 1 or 2,
 * a side by center, center, or the connected wall's outside. Each value has a localization key and
 * a caption.
 */
using System.Windows;

using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    public enum JoinItemPossition
    {
        /// <summary>
        /// The member name is spelled Standart while its caption reads Standard, and code that
        /// refers to it by name must use this spelling.
        /// </summary>
        [LocalizationKey("globalCaptionStandard", "Standard", "")]
        Standart,
        [LocalizationKey("globalCaptionInternalSide1", "Inner Side 1", "")]
        InternalSide1,
        [LocalizationKey("globalCaptionInternalSide2", "Inner Side 2", "")]
        InternalSide2,
        [LocalizationKey("globalCaptionExternalSide1", "Outer Side 1", "")]
        ExternalSide1,
        [LocalizationKey("globalCaptionExternalSide2", "Outer Side 2", "")]
        ExternalSide2,
        [LocalizationKey("globalCaptionCenterSide1", "Side 1 by Center", "")]
        CenterSide1,
        [LocalizationKey("globalCaptionCenterSide2", "Side 2 by Center", "")]
        CenterSide2,
        [LocalizationKey("globalCaptionCenter", "Center", "")]
        Center,
        /// <summary>
        /// The key ends in xxxx, but the caption reads Connected Wall's Outside.
        /// </summary>
        [LocalizationKey("globalCaptionCenterSide2xxxx", "Connected Wall's Outside", "")]
        ConnectedLayerOppositeSideCenter
    }
}
