/*
 * Exposes the text note general settings wrapper as a view model, adding no members or behaviour
 * of its own.
 */
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers.TextNote;
using DalleTor.WorkshopDrawings.TextNote;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels.TextNotes
{
    public class TextNoteGeneralSettingsViewModel : TextNoteGeneralSettingsWrapper
    {
        /// <summary>
        /// Both arguments pass unchanged to the base constructor, which alone decides how the
        /// display flag is used.
        /// </summary>
        public TextNoteGeneralSettingsViewModel(TextNoteGeneralSettings model, bool displayFullTextNoteSetting) : base(model, displayFullTextNoteSetting)
        {
        }
    }
}
