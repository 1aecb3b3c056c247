using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Profile
{
    /// <summary>
    /// The plane a frame is laid out in.
    /// </summary>
    public class FrameDatumPlane
    {
        public FrameDatumPlane(Plane plane)
        {
            Plane = plane;
        }

        public Plane Plane { get; }
    }
}
