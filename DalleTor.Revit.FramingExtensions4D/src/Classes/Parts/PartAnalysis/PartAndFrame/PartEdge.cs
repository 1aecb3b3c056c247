/*
 * Classifies part edges by position and by a Flags type whose values 1 and 2 can be combined
 * bitwise.
 */
using System;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public enum PartEdgePosition
    {
        SideEdge,        
        InnerLoopEdge
    }

    [Flags]
    public enum PartEdgeType
    {
        /// <summary>
        /// No member has the value 0, so an unset PartEdgeType matches no named flag.
        /// </summary>
        FreeSideEdge = 1,
        SideEdgeJoinsWithOtherPart = 1 << 1,
    }
}
