using System.Linq;
using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    /// <summary>
    /// Where stud dimensions are measured from. Only OnFacingSide has value 0, so an unset value
    /// means Mixed.
    /// </summary>
    public enum StudsDimensioningType
        
    {
        /// <summary>
        /// Distance of dimesnioned studs from upper and lower edges of the frame is measured
        /// on frame centreline, while dimensions of hosted views - critical points, openings - 
        /// from are measured all the way on sheathing or - if unavailable - on studs
        /// </summary>
        [Description("Mixed")]  OnFacingSide = 0,

        /// <summary>
        /// The Description text is the UI label; the member names say Side while the labels do not.
        /// </summary>
        [Description("Left")] OnLeftSide = 1,
        [Description("Right")] OnRightSide = 2,
        [Description("Location Line")] OnLocationLine = 3
    }
}
