/*
 * Fluent step that takes frame vectors and returns T. Unlike its sibling setters, T is not
 * declared out here.
 */
using DalleTor.GeometryAnalyzer.ValueObjects;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public interface ISetFrameVectors<T>
    {
        T SetFrameVectors(FrameVectorBase frameVectors);
    }
}
