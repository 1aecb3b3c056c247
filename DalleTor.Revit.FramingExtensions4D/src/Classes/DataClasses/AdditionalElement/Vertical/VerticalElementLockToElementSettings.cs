using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Common;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical
{
    /// <summary>
    /// Where an additional vertical member stands: what it is measured from, and how far.
    /// </summary>
    public class VerticalElementLockToElementSettings : IVerticalElementLockToElementSettings
    {
        public MeasureDirection LockDirectionForm { get; set; }

        public InsertDirection DirectionFromSelected { get; set; }

        public double Offset { get; set; }

        public double DistanceFromLock { get; set; }
    }
}
