/*
 * Settings for locking a vertical element to another: the MeasureDirection reference, the
 * InsertDirection side, and two distances as doubles.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical
{
    using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Common;

    public interface IVerticalElementLockToElementSettings
    {
        MeasureDirection LockDirectionForm { get; set; }

        InsertDirection DirectionFromSelected { get; set; }

        double Offset { get; set; }

        double DistanceFromLock { get; set; }
    }
}
