/*
 * Edits a TotalMeasureDetails model. The two dimension types are tracked and validated, and the
 * two text notes are handed out as the model's own objects.
 */
using DalleTor.Common.Model;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model;
using DalleTor.WorkshopDrawings.TextNote;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers
{
    /// <summary>
    /// The overall dimensions of a configuration being edited. The text notes are edited in the
    /// model directly.
    /// </summary>
    public class TotalMeasureDetailsWrapper : TrackedModelWrapper<TotalMeasureDetails>
    {
        public TotalMeasureDetailsWrapper(TotalMeasureDetails model) : base(model)
        {
        }

        /// <summary>
        /// Read and written by reflection under this property's name, so a change is recorded for
        /// RejectChanges and revalidates the wrapper.
        /// </summary>
        public DisplayModel HorizontalDimensionType
        {
            get => GetValue<DisplayModel>();
            set => SetValue(value);
        }

        public DisplayModel VerticalDimensionType
        {
            get => GetValue<DisplayModel>();
            set => SetValue(value);
        }

        /// <summary>
        /// Edits made through this object change the model directly, so HasChanges misses them and
        /// RejectChanges cannot undo them.
        /// </summary>
        public TextNoteGeneralSettings HorizontalTextNote
        {
            get { return Model.HorizontalTextNote; }
        }

        public TextNoteGeneralSettings VerticalTextNote
        {
            get { return Model.VerticalTextNote; }
        }
    }
}
