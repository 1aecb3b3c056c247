/*
 * Chooses the plate insert reference, either the first beam's bottom or the last connectable
 * beam's center.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.CreateUpdate
{
    public enum PlateInsertLineType
    {
        FirstBeamBottom,
        LastConnectableBeamCenter,
    }
}
