using System;
using System.Linq;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Split.StudSplit
{
	/// <summary>Defines the settings for splitting an Autodesk Revit Family Member.</summary>
	public class StudSplitSettings
	{
		
		/// <summary>Gets or sets the ArrayDirection settings for this StudSplitSettings Object</summary>
		/// <value>The array direction.</value>
		public DataClasses.DefaultConfig.ViewModel.Noggings.ArrayFromTopBottom ArrayDirection { get; set; } = DataClasses.DefaultConfig.ViewModel.Noggings.ArrayFromTopBottom.FromBottom;

		/// <summary>Gets or sets the Offset settings for this StudSplitSettings Object</summary>
		/// <value>The offset.</value>
		public double Offset { get; set; } = 1.96850394;

		/// <summary>Gets or sets the Spacing settings for this StudSplitSettings Object</summary>
		/// <value>The spacing.</value>
		public double Spacing { get; set; } = 2;

		
		/// <summary>Gets or sets the Number of splits settings for this StudSplitSettings Object</summary>
		/// <value>The number.</value>
		public int Number { get; set; } = 1;

		/// <summary>Gets or sets the Offset from selected element settings for this StudSplitSettings Object</summary>
		/// <value>The offset from selected element.</value>
		public double OffsetFromSelectedElement { get; set; }

		/// <summary>Gets or sets the Automatic Split by Slope settings for this StudSplitSettings Object</summary>
		/// <value>If set to <c>true</c> [split by slope].</value>
		public bool SplitBySlope { get; set; }

		/// <summary>Gets or sets the Minimal Distance to Split settings for this StudSplitSettings Object</summary>
		/// <value>The minimal distance of last split.</value>
		public double MinimalDistanceOfLastSplit { get; set; }

		/// <summary>Gets or sets the Gap between the two new members settings for this StudSplitSettings Object</summary>
		/// <value>The gap.</value>
		public double Gap { get; set; }

	}
}
