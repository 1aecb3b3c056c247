/*
 * Exposes a host's profile curves, profile plane and current layer curve. Of these, only the
 * profile with openings can be set.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Profile
{
    public interface IHostObjectProfile
    {
        Curve GetCurrentLayerCurve();

        CurveArray Profile { get; }
        
        Curve ProfileCurve { get; }

        FrameDatumPlane ProfilePlane { get; }

        CurveArray ProfileWithOpenings { get; set; }
    }
}
