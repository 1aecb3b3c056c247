namespace DalleTor.GeometryAnalyzer.Analyzers
{
    /// <summary>
    /// The profiles of openings in a host.
    /// </summary>
    public static class OpeningProfilesUtilities
    {
        /// <summary>
        /// Reads a profile in a sub-transaction that is rolled back instead of regenerating the
        /// document.
        /// </summary>
        public static bool OPTIMIZATION_REPLACE_REGENERATE_WITH_ROLLBACK { get; set; }
    }

    /// <summary>
    /// The base profile of a host.
    /// </summary>
    public static class BaseProfileManager
    {
        /// <summary>
        /// Reads a profile in a sub-transaction that is rolled back instead of regenerating the
        /// document.
        /// </summary>
        public static bool OPTIMIZATION_REPLACE_REGENERATE_WITH_ROLLBACK { get; set; }
    }
}
