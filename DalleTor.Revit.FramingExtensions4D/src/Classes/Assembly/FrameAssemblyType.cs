/*
 * Three assembly kinds; an unset value reads as Frame, the zero member.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly
{
    public enum FrameAssemblyType
    {
        Frame,
        FramedPart,
        NonFramedPart
    }
}
