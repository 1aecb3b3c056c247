/*
 * Contract for creating or updating bottom cripple studs, either all at once or one side at a time
 * along a sill line.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.Cripple;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Cripples.Bottom
{
    public interface IBottomCrippleUpdater
    {
        void CreateUpdateBottomCrippleStuds(bool headerFrameExists);

        /// <summary>
        /// Callers that leave out the last argument pass false.
        /// </summary>
        void CreateUpdateBottomCrippleBySide(CripplePlacementData placementData, Line sillLine, bool updatingJoinedOpening = false);
    }
}
