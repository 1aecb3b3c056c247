using DalleTor.Common.Model;

namespace DalleTor.WorkshopDrawings.TextNote
{
    /// <summary>
    /// The text note written beside a dimension: the parameter whose value it shows.
    /// </summary>
    public class TextNoteGeneralSettings
    {
        public DisplayModel Parameter { get; set; }
    }
}
