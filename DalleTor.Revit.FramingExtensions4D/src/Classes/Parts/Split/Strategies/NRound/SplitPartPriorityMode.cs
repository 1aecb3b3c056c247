/*
 * Whether part splitting gives priority to horizontal or vertical cuts, with Invalid as a third
 * value.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.NRound
{
    public enum SplitPartPriorityMode
    {
        PrioritizeHorizontal,

        PrioritizeVertical,

        Invalid
    }
}
