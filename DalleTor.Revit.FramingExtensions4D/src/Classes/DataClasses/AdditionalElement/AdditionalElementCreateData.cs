using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    /// <summary>
    /// An additional horizontal member of a frame: the studs it spans and its height above the
    /// start stud's foot.
    /// </summary>
    public class AdditionalElementCreateData
    {
        public AdditionalElementCreateData()
        {
        }

        public AdditionalElementCreateData(NoggingSettings noggingSettings)
        {
            NoggingSettings = noggingSettings;
        }

        public AdditionalElementType AddType { get; set; }

        public int Number { get; set; }

        public LineBeamAndSegmentUID StartSegment { get; set; }

        public LineBeamAndSegmentUID EndSegment { get; set; }

        public double DistanceFromMeasureSegment { get; set; }

        public double Offset { get; set; }

        public NoggingSettings NoggingSettings { get; set; }

        /// <summary>
        /// Unique id of the member placed for it.
        /// </summary>
        public string ElementUID { get; set; }
    }
}
