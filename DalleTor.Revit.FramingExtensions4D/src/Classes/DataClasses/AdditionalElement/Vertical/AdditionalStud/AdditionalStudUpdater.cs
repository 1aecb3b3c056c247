using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Studs;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud
{
    /// <summary>
    /// Places one additional vertical member of a frame at once, so that others can be joined to
    /// it before the whole frame is updated.
    /// </summary>
    public class AdditionalStudUpdater
    {
        public AdditionalStudUpdater(Document doc)
        {
        }

        /// <summary>
        /// Places the member on its segment and keeps its id; no member is given for no data. The
        /// member keeps its whole line: it is not cut at the opening and element boxes.
        /// </summary>
        public void UpdateSingleAdditionalVerticalAdditionalElement(FramingUpdater updater, AdditionalVerticalCreateData createData,
            TotalFrame frame, WallFramingManager frameManager, List<FrameBoxes> openingBoxes, List<FrameBoxes> externalElementBoxes)
        {
            if (createData == null)
            {
                return;
            }

            createData.ElementUID = updater.PlaceMember(createData.CreatedSegment?.ProfileCurve as Line, createData.Settings?.Block,
                createData.ElementUID)?.UniqueId;
        }
    }
}
