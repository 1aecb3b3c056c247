namespace DalleTor.SplitExtentions.Enums;

/// <summary>
/// Direction of the cuts: vertical cuts split a wall along its location line.
/// </summary>
public enum SplitDirection {
	Vertical
}
