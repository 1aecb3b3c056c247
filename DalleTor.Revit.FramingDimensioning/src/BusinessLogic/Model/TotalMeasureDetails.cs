using DalleTor.Common.Model;
using DalleTor.WorkshopDrawings.TextNote;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model
{
    /// <summary>
    /// The overall dimensions of a view: their types and the text notes written beside them.
    /// </summary>
    public class TotalMeasureDetails
    {
        public DisplayModel HorizontalDimensionType { get; set; }

        public DisplayModel VerticalDimensionType { get; set; }

        public TextNoteGeneralSettings HorizontalTextNote { get; set; } = new TextNoteGeneralSettings();

        public TextNoteGeneralSettings VerticalTextNote { get; set; } = new TextNoteGeneralSettings();
    }
}
