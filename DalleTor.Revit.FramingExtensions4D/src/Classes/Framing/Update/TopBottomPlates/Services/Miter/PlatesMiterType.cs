/*
 * Names the plate miter cases: plain end-to-end plates and two stepped-ridge variants.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public enum PlatesMiterType
    {
        EndPointToEndPointPlates,

        HigherSegmentInSteppedRidgeConnectsToProfileShorterSegmentToRidge,

        EndPointToEndPointPlatesWithSteppedRidge,
    }
}
