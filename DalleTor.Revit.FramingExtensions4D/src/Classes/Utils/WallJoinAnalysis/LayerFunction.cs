/*
 * Layer function filter: all layers, core, external, or internal.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils.WallJoinAnalysis
{
    public enum LayerFunction
    {
        All,
        Core,
        External,
        Internal,
    }
}
