namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Docks;

    /// <summary>
    /// A rule for the faces of line-based elements, drawn along an X axis on its base image.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(LineTopBottomBasedCopy))]
    public class LineBasedRule : SDRule
    {
        public RuleAxis XAxis { get; set; } = new RuleAxis();
    }

    public class RuleAxis
    {
        public Location Location { get; set; }

        public bool IsRotated90Degrees { get; set; }
    }
}
