/*
 * Splits a part along the given curves and returns a PartMaker.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.NRound
{
    public interface IPartSplitter
    {
        PartMaker Split(Part part, List<SplittingCurve> splitCurves);
    }
}
