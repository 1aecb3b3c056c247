/*
 * Keeps a Revit Part paired with a TwoBoundingPlanes value in one mutable object.
 */
using Autodesk.Revit.DB;
using DalleTor.CollectionExtensions;
using Ac = DalleTor.Revit.Extensions;
using DalleTor.Revit.Extensions;
using Acrf = DalleTor.Revit.FramingDimensioning;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split
{
    public class PartAndItsBounds
    {
        public Part Part { get; set; }
        public TwoBoundingPlanes Bounds { get; set; }
        /// <summary>
        /// Stores both arguments unchecked, so null is accepted, and either property may be
        /// reassigned later.
        /// </summary>
        public PartAndItsBounds(
            Part part,
            TwoBoundingPlanes bounds)
        {
            Part = part;
            Bounds = bounds;
        }
    }
}
