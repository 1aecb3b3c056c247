/*
 * Backs one T-connection tab. CreateRuleParameters must run before UpdateFromRuleParameters,
 * because it stores the setting and the wall-type rows that the update reads. It also fills the
 * tab's rule parameters with the wall-type selection and the connection block.
 * UpdateFromRuleParameters then writes the checked rows back into the setting.
 */
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Forms.RP;
using Autodesk.Revit.DB;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T.VM
{
    /// <summary>
    /// One tab of T-connection settings: the wall types they are selected for and their block.
    /// </summary>
    public class TJoinInfoVM : DoubleTabOpeningRuleParameterProviderBase
    {
        private TConnectionConfigByWallType _model;
        private TConnectionConfigAndSelectedWallTypesVm _selectedWallTypes;

        /// <summary>
        /// Only the stud type is set here; the filter, the extend flag and the event aggregator are
        /// not kept.
        /// </summary>
        public TJoinInfoVM(TypesFilter typesFilter, bool extendEndsIsEnabled, IEventAggregator eventAggregator)
        {
            StudsType = StudType.TJoinStud;
        }

        public void CreateRuleParameters(TConnectionConfigByWallType model, TConnectionConfigAndSelectedWallTypesVm selectedWallTypes,
            DefaultFrameInfo defaultFrameInfo, Document doc, BeamTypesCahce beamCache, ConfigurationType configurationType,
            IGetRepositoryWithMaybe<HostObjAttributesInfoExtended> availableItemsRepository)
        {
            _model = model;
            _selectedWallTypes = selectedWallTypes;
            // Clearing first keeps a repeated call from adding the two parameters a second time.
            RuleParameters.Clear();
            RuleParameters.Add(new RuleParameterExtended { ValueObject = selectedWallTypes.SelectedTypes, ToolTipDescription = "SelectedWallTypes" });
            RuleParameters.Add(new RuleParameterExtended { ValueObject = model.Block, ToolTipDescription = "TConnectionBlock" });
        }

        /// <summary>
        /// Writes the wall types selected in the tab into its settings.
        /// </summary>
        public void UpdateFromRuleParameters()
        {
            // Replaces the saved list instead of editing it, so guids with no row in the tab are
            // dropped. With nothing checked, the list becomes empty.
            _model.SelectedTypes.SelectedItems = _selectedWallTypes.SelectedTypes.Items.Where(x => x.IsSelected).Select(x => x.Item.Guid).ToList();
        }
    }
}
