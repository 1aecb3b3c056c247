using System;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces;

namespace DalleTor.SplitExtentions.Settings;

/// <summary>
/// A named configuration of a split by spacing: the panel size (the split spacing) and the gap
/// left between the pieces, in feet.
/// </summary>
public class SplitBySpacingSettings : IRepositoryConfiguration {
	public Guid GUID { get; set; }

	public string Name { get; set; }

	public double PanelSize { get; set; }

	public double Gap { get; set; }

	public SplitBySpacingSettings Clone() {
		return (SplitBySpacingSettings)MemberwiseClone();
	}
}
