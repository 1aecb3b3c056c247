using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;

namespace DalleTor.Revit.SmartWalls.Classes
{
    /// <summary>
    /// Outcome of a split: Succeeded when at least one element was split, and the elements that
    /// were left as they were with the reason.
    /// </summary>
    public class SplitResult
    {
        public Autodesk.Revit.UI.Result Result { get; set; } = Autodesk.Revit.UI.Result.Failed;

        public List<Tuple<Element, SplitResultEnum>> InvalidWalls { get; } = new List<Tuple<Element, SplitResultEnum>>();
    }
}
