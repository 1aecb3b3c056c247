/*
 * Strategy that produces the splitting curves used to divide a given Revit part.
 */
using System.Collections.Generic;

using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split
{
    public interface IPartDividingStrategy
    {
        List<SplittingCurve> GenerateDivisionCurves(Part part);
    }
}
