/*
 * Generates splitting curves for an opening's top and bottom and takes no arguments.
 */
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.Opening
{
    public interface ISplitHorizontalyOnOpeningTopBottom
    {
        List<SplittingCurve> Generate();
    }
}
