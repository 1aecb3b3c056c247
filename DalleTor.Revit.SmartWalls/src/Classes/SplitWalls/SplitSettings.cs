using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// Settings of the vertical splits, in feet, kept per user: the panel length the spacing rules
    /// lay out, the number of splits, the gap left between the pieces and the minimal distance of
    /// a split from a wall end.
    /// </summary>
    public class SplitSettings
    {
        public const string FileName = "SmartWallsSplitSettings.xml";

        public double PanelLength { get; set; } = 3000 / 304.8;
        public int NumberOfSplits { get; set; } = 1;
        public double Gap { get; set; }
        public double MinimalDistanceFromEnd { get; set; } = 100 / 304.8;

        /// <summary>
        /// The stored settings, or the defaults when none are stored or the file can't be read.
        /// </summary>
        public static SplitSettings Load()
        {
            return ApplicationData.DeserializeXml(typeof(SplitSettings), FileName, true) as SplitSettings ?? new SplitSettings();
        }

        public void Save()
        {
            ApplicationData.SerializeXml(this, FileName);
        }
    }
}
