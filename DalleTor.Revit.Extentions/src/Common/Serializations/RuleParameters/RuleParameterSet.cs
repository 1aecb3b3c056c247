namespace DalleTor.Revit.Extentions.Common.Serializations.RuleParameters
{
    /// <summary>
    /// The rule parameters a configuration shows in its settings grid.
    /// </summary>
    public class RuleParameterSet
    {
    }
}
