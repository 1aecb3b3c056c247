using System;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Framing.Vertical.Stud;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud
{
    /// <summary>
    /// An additional vertical member of a frame: its settings, the segment it is measured from and
    /// the segment it makes.
    /// </summary>
    public class AdditionalVerticalCreateData
    {
        public AdditionalVerticalCreateData()
        {
        }

        public AdditionalVerticalCreateData(AdditionalVerticalInfo settings)
        {
            Settings = settings;
        }

        public AdditionalVerticalInfo Settings { get; set; }

        public LineBeamAndSegmentUID StartSegment { get; set; }

        public int NumberInGroup { get; set; }

        public string GroupUid { get; set; }

        public VerticalFrameSegment CreatedSegment { get; set; }

        /// <summary>
        /// Unique id of the member placed for it.
        /// </summary>
        public string ElementUID { get; set; }

        /// <summary>
        /// Makes the member's segment, with a new id, on the line.
        /// </summary>
        public void InitAndSetCurve(Line line)
        {
            CreatedSegment = new VerticalFrameSegment { UID = Guid.NewGuid().ToString(), ProfileCurve = line };
        }
    }
}
