using DalleTor.Wpf.Extensions.Model;
using DalleTor.WorkshopDrawings.TextNote;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers.TextNote
{
    /// <summary>
    /// A text note's settings being edited; the view shows all of them only when asked to.
    /// </summary>
    public class TextNoteGeneralSettingsWrapper : SimpleModelWrapper<TextNoteGeneralSettings>
    {
        public TextNoteGeneralSettingsWrapper(TextNoteGeneralSettings model, bool displayFullTextNoteSetting) : base(model)
        {
            DisplayFullTextNoteSetting = displayFullTextNoteSetting;
        }

        public bool DisplayFullTextNoteSetting { get; }
    }
}
