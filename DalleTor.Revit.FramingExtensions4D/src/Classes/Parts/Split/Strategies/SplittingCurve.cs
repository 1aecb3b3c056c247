using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies
{
    /// <summary>
    /// A curve a part is divided along.
    /// </summary>
    public class SplittingCurve
    {
        public Curve Curve { get; set; }
    }
}
