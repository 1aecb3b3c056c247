namespace DalleTor.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// One setting of a tab: the object it edits, and its tooltip.
    /// </summary>
    public class RuleParameterExtended
    {
        public object ValueObject { get; set; }

        public string ToolTipDescription { get; set; }
    }
}
