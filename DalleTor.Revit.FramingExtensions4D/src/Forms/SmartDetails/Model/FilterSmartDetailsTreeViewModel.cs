namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model
{
    /// <summary>
    /// Which nodes of the Smart Details tree show.
    /// </summary>
    public class FilterSmartDetailsTreeViewModel
    {
        public bool HideLineBased { get; set; }

        /// <summary>
        /// Shows only the nodes with a rule that inserts details.
        /// </summary>
        public bool ShowOnlyNodesWithInsertDetails { get; set; }
    }
}
