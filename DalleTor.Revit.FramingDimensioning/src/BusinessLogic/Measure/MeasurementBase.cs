/*
 * Holds the data for one dimension measurement: the line it is measured along, the Revit
 * references it dimensions, a direction, a category and a tag, plus two directions for sloped
 * framing. The constructor sets References and DuplicateReferences to empty collections and
 * Direction to zero, so callers can add to them at once. MeasureLine stays null until a caller
 * assigns it.
 */
using DalleTor.Geometry.Extensions;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase
    {
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }
        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }
        public bool FlipDimension { get; set; }

        public virtual Line MeasureLine
        {
            get;
            set;
        }

        public virtual ReferenceArray References
        {
            get;
            set;
        }

        public virtual Dictionary<string, Reference> DuplicateReferences
        {
            get;
            set;
        }

        public virtual XYZ Direction
        {
            get;
            set;
        }

        public MeasurementCategory MeasurementCategoryType
        {
            get;
            set;
        }

        public string Tag
        {
            get;
            set;
        }

        public MeasurementBase()
        {
            Initialize();
        }

        private void Initialize()
        {
            References = new ReferenceArray();
            DuplicateReferences = new Dictionary<string, Reference>();
            // Direction starts as a zero-length vector until a caller sets it.
            Direction = XYZ.Zero;
        }

        public virtual void MoveTo(XYZ point)
        {
            // Stores the line that LineExtensions.MoveTo returns for the given point back into
            // MeasureLine.
            MeasureLine = LineExtensions.MoveTo(MeasureLine, point);
        }

        public bool IsSlopedStrFraming()
        {
            // Returns true only when the category is MeasurementCategory.Sloped.
            return MeasurementCategoryType == MeasurementCategory.Sloped;
        }
    }
}
