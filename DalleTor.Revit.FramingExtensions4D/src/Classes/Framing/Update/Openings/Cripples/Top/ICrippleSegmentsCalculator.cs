/*
 * Contract that turns cripple placement data into a list of vertical frame segments, returned as a
 * List the caller can index.
 */
using System.Collections.Generic;

using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.Cripple;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Cripples.Top
{
    public interface ICrippleSegmentsCalculator
    {
        List<VerticalFrameSegment> Calculate(CripplePlacementData placementData);
    }
}
