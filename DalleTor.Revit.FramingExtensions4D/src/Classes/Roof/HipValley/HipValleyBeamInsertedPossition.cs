/*
 * How a hip or valley beam is placed: one centered beam, or several on the left or the right.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Roof.HipValley
{
    public enum HipValleyBeamInsertedPossition
    {        
        SingleCenter,
        MultipleLeft,
        MultipleRight
    }
}
