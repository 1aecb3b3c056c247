using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.NRound;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;
using DalleTor.SplitExtentions;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How sheets are laid: horizontally (their length along the host) or vertically, from the
    /// host's start, its end or both. The division profile tab edits the first.
    /// </summary>
    public class SheatingLayoutSettings
    {
        public SplitPartPriorityMode DivisionProfileType { get; set; } = SplitPartPriorityMode.PrioritizeVertical;

        public HorizontalSheathingDirection HorizontalSheatingPlacementDirection { get; set; }
    }

    /// <summary>
    /// The special layout of a part's split.
    /// </summary>
    public class PartSplitSettings
    {
        public SplitSettings SplitS { get; set; }
    }

    public class SheatingMarkSettings
    {
    }

    /// <summary>
    /// The distance sheets keep from the edges of openings.
    /// </summary>
    public class AdditionalOpeningOffsets
    {
    }

    /// <summary>
    /// One setting of T for the inner and one for the outer sheathing.
    /// </summary>
    public class InnerOuterSheathing<T> where T : new()
    {
        public T InnerSheathing { get; set; } = new T();

        public T OuterSheathing { get; set; } = new T();

        /// <summary>
        /// Each side's tab has its own caption and pictures, so the sides get none.
        /// </summary>
        public void InitDisplayAttributes()
        {
        }
    }
}
