/*
 * Contract that computes an area as a double for a Revit assembly instance and decides which
 * elements count toward it.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Analysis.Area
{
    using Autodesk.Revit.DB;

    public interface IAssemblyAreaCalculator
    {
        double Calculate(AssemblyInstance assembly);

        bool IsValidElementForCalculation(Element element);
    }
}
