using DalleTor.SplitExtentions.Enums;

namespace DalleTor.SplitExtentions;

/// <summary>
/// A special layout of the split: where the cuts go and their spacing, in feet. Unknown leaves
/// the cuts to the layout.
/// </summary>
public class SplitSettings {
	public SpacingType SpacingType { get; set; }

	public double Spacing { get; set; }
}
