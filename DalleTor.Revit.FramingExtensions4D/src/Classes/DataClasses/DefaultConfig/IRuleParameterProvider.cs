namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using DalleTor.Revit.Extentions.Common.Serializations.RuleParameters;

    using Autodesk.Revit.DB;

    /// <summary>
    /// Writes settings into a RuleParameterSet and updates them from a result set.
    /// </summary>
    public interface IRuleParameterProvider
    {
        /// <summary>
        /// The set is passed by ref, so an implementation may replace the caller's instance and not
        /// only fill it.
        /// </summary>
        void AddRuleParameters(ref RuleParameterSet ruleParameterSet, Document doc, string lengthFormat, string groupIdent);

        void UpdateFromRuleParameters(Document doc, RuleParameterSet rezultParameters);
    }
}
