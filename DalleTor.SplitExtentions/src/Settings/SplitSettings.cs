namespace DalleTor.SplitExtentions;

/// <summary>
/// A special layout of the split.
/// </summary>
public class SplitSettings {
}
