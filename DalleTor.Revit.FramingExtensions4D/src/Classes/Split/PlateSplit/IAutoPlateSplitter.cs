/*
 * Computes automatic split information for plates and returns it as a list.
 */
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Split.PlateSplit
{
    public interface IAutoPlateSplitter
    {
        List<SegmentSplitInfo> CalculateAutoSplitsOfPlates();
    }
}
