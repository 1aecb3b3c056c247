/*
 * Parameterless calculation that returns a double, so the implementing object must hold all of its
 * inputs.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Analysis.Area
{
    public interface ICalculator
    {
        double Calculate();
    }
}
