/*
 * Builds the view model for a horizontal additional nogging block from creation settings and a
 * frame. A settings view model is made first from the settings, the frame's formula option and
 * configuration type, then tagged with the reason the form is shown. The block view model is then
 * built from the same settings' block, with the settings view model passed in.
 */
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingDimensioning;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.DB;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    public static class HorizontalAdditonalNoggingVmFactory
    {
        /// <summary>
        /// Each call builds a new pair of view models; typesFilter goes to both, while doc,
        /// extendEndsEnabled and eventAggregator go only to the block view model.
        /// </summary>
        public static NoggingBlockVm CreateStandard(AdditionalElementCreateData settings, TotalFrame frame,
            TypesFilter typesFilter, bool extendEndsEnabled, Document doc, FormShowReason formShowReason, IEventAggregator eventAggregator)
        {

            // Fixed at false on every call, so callers cannot vary it.
            bool creatingFrameFromRegularTemplate = false;

            HorAdditionalElementVM settingsVm = new HorAdditionalElementVM(settings, typesFilter,
                frame.CommonWallFrameInfo.ToolsSettings.EnableFormulasForWoodElements,
                frame.GetConfigurationType(), frame);
            // Set after construction, so the constructor itself runs without this show reason.
            settingsVm.showReason = formShowReason;
            // The block view model edits the block from the creation settings themselves,
            // alongside the settings view model built from them. Null owner arguments plus
            // GetNonExistingElementBelongs mark the block as belonging to no existing element.
            return new NoggingBlockVm(null, null, settings.NoggingSettings.Block, extendEndsEnabled,
                StudType.HorAdditionalElementStud, frame.GetConfigurationType(), creatingFrameFromRegularTemplate, typesFilter, doc,
                TypeOfNogging.MainNogging, eventAggregator, KingSimpleAndCustomVm.GetNonExistingElementBelongs(), null, settingsVm, null);
        }
    }
}
