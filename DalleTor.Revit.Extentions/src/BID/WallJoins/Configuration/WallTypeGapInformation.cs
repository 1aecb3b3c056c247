namespace DalleTor.Revit.Extentions.BID.WallJoins.Configuration
{
    /// <summary>
    /// The joins and gaps of one wall type, kept by the type's name. The distances are in Revit's
    /// internal units (feet).
    /// </summary>
    public class WallTypeGapInformation
    {
        public string WallTypeName { get; set; } = "";

        /// <summary>
        /// Walls of this type keep their joins; the others are disallowed to join and get gaps.
        /// </summary>
        public bool AllowJoins { get; set; }

        /// <summary>Gap at the end of a structural wall.</summary>
        public double GapDistance { get; set; }

        /// <summary>Gap at the end of a non-structural wall.</summary>
        public double GapDistanceNonStructural { get; set; }

        /// <summary>Gap under a structural wall.</summary>
        public double GapDistanceHorizontal { get; set; }

        /// <summary>Gap under a non-structural wall.</summary>
        public double GapDistanceNonStructuralHorizontal { get; set; }
    }
}
