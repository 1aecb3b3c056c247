namespace DalleTor.Revit.Extentions
{
    /// <summary>
    /// How elements are told apart in this session.
    /// </summary>
    public static class UniqueComparer
    {
        /// <summary>
        /// Set when a framing tool has started.
        /// </summary>
        public static bool IsFramingTool { get; set; }
    }
}
