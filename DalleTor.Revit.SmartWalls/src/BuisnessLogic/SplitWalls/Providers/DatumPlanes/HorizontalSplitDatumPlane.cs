using Autodesk.Revit.DB;
using DalleTor.Revit.Extentions.Common.Util.DataSharing;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanes
{
    /// <summary>
    /// A level or horizontal reference plane a wall can be split at, with the offset the user
    /// adds to its elevation.
    /// </summary>
    public class HorizontalSplitDatumPlane
    {
        public HorizontalSplitDatumPlane(Element datum)
        {
            E = new SharedElement(datum);
        }

        public SharedElement E { get; }

        public double Offset { get; set; }

        /// <summary>
        /// Gets the elevation of the datum: a level's, or the height of a horizontal reference plane
        /// </summary>
        public double Elevation
        {
            get { return E.E is Level level ? level.Elevation : ((ReferencePlane)E.E).BubbleEnd.Z; }
        }

        /// <summary>
        /// Gets the elevation the split is made at
        /// </summary>
        public double SplitElevation
        {
            get { return Elevation + Offset; }
        }
    }
}
