/*
 * Whether a profile area calculation counts inner loops or ignores them.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Validation.FrameHost.AreaReport
{
    public enum ProfileAreaCalculationType
    {
        WithInnerLoops,
        WithoutInnerLoops
    }
}
