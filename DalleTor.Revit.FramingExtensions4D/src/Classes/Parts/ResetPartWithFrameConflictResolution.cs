/*
 * Choice made when a part reset conflicts with a frame: none, skip, cancel, or delete the frame
 * and continue.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts
{
    public enum ResetPartWithFrameConflictResolution
    {
        None,
        Skip,
        Cancel,
        DeleteFrameAndContinue,
    }
}
