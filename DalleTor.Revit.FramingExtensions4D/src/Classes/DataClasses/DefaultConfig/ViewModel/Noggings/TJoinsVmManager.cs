/*
 * Keeps three lists in step by tab index: the model's ConfigsByWallType, the wrapper view models
 * in the ConfigsByWallType property, and the TJoinInfoVM tabs in ViewModels. The constructor wraps
 * each model config and subscribes to the wall-type selection event. It then builds one tab view
 * model per wrapper, sets which wall types may be selected, and names the tabs. AddClicked and
 * RemoveClicked change all three lists at the same index, then refresh names and selection rules.
 * The selection rules stop a wall type chosen in one tab from being chosen in another.
 */
using Ac.Mui;
using DalleTor.CollectionExtensions;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T.VM;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms;
using DalleTor.Revit.FramingExtensions4D.Forms.RP;
using DalleTor.Wpf.Extensions.Model;
using DalleTor.Wpf.Extensions.ObservableCollections;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    public class TJoinsVmManager : SimpleModelWrapper<TConnectionConfiguration>
    {
        #region Fields
        
        /// <summary>
        /// Entry i belongs to Model.ConfigsByWallType[i] and ConfigsByWallType[i], so the tab index
        /// from the UI addresses all three lists.
        /// </summary>
        public ObservableCollection < TJoinInfoVM> ViewModels = new ObservableCollection<TJoinInfoVM>();
        private NameIRuleParameterProviderExtended _treeNodeData;
        private readonly DefaultFrameInfo _defaultsFrameInfo;
        private TotalFrame _frame;
        private readonly TypesFilter _typesFilter;
        private readonly bool _extendEndsIsEnabled;
        private readonly Prism.Events.IEventAggregator _eventAggregator;
        private readonly BeamTypesCahce _beamCache;
        private readonly Document _doc;
        private readonly Repository.Repositories.Interfaces.IGetRepositoryWithMaybe<Ac.Revit.Framing4D.UI.ViewModels.HostObjAttributesInfoExtended>
            _availableItemsRepository;
        
        #endregion Fields

        #region Constructors

        public TJoinsVmManager(
            DefaultFrameInfo defaultsFrameInfo,
            TConnectionConfiguration model, 
            TypesFilter typesFilter, 
            bool extendEndsIsEnabled, 
            Prism.Events.IEventAggregator eventAggregator,
            BeamTypesCahce beamCache,
            Document doc) : base(model)
        {
            _doc = doc;
            _beamCache = beamCache;
            _eventAggregator = eventAggregator;
            _extendEndsIsEnabled = extendEndsIsEnabled;
            _typesFilter = typesFilter;
            _defaultsFrameInfo = defaultsFrameInfo;
            // Created before the wrappers because each wrapper, and later CreateVm, receives this
            // same repository.
            _availableItemsRepository = WallTypesRepository.Create(_doc);
            ConfigsByWallType = new ObservableCollection<TConnectionConfigAndSelectedWallTypesVm>(
                model.ConfigsByWallType.Select(
                    x => new TConnectionConfigAndSelectedWallTypesVm(
                        x,
                        _availableItemsRepository,
                        eventAggregator)));
            // From here on, each published selection change of a wall-type item reaches
            // ItemIsSelectedChanged.
            eventAggregator.GetEvent<SelectedWallTypeItemIsSelectedChangedEvent>().Subscribe(ItemIsSelectedChanged);
            foreach (var configVm in ConfigsByWallType)
            {
                Add(CreateVm(configVm));
            }
            
            // Runs only after every tab exists, because the rules compare items across all tabs.
            SetIsIsAllowedForSelection();
            UpdateNames();
        }

        #endregion Constructors

        #region Properties
        
        public ObservableCollection<TConnectionConfigAndSelectedWallTypesVm> ConfigsByWallType { get; set; }

        #endregion Properties

        #region Methods
        
        private void ItemIsSelectedChanged(SelectedWallTypeItemVm changedWallType)
        {
            if (changedWallType != null)
            {
                // Selecting a type blocks the same type in the other tabs, and clearing it frees
                // them again.
                SetIsSelectableForSameTypeInOtherTabs(changedWallType, !changedWallType.IsSelected);
            }
        }
        
        private void SetIsSelectableForSameTypeInOtherTabs(SelectedWallTypeItemVm item, bool allowOther)
        {
            // The tab that holds the changed item itself is skipped, and other tabs are matched by
            // Item.Guid. For example, selecting type G in tab 1 sets IsAllowedForSelection to
            // false on the G items in tabs 0 and 2.
            ConfigsByWallType
                .Where(x=> !x.SelectedTypes.Items.Contains(item))
                .ForEachExt(x =>
                    x.SelectedTypes.Items.Where(y => y.Item.Guid == item.Item.Guid).ForEachExt(y =>
                        y.IsAllowedForSelection = allowOther)); 
        }
        
        private void SetIsIsAllowedForSelection()
        {
            // Frees every type first, so a type whose tab was removed is selectable again.
            ConfigsByWallType.ForEachExt(x => x.SelectedTypes.Items.ForEachExt(y => y.IsAllowedForSelection = true));
            // Each item that is still selected blocks its type in every other tab, so only
            // unselected types stay free.
            foreach (var configVm in ConfigsByWallType)
            {
                foreach (var item in configVm.SelectedTypes.Items.Where(x => x.IsSelected))
                {
                    SetIsSelectableForSameTypeInOtherTabs(item, false);
                }
            }
        }
        
        public void Add(TJoinInfoVM viewModel)
        {
            ViewModels.Add(viewModel);
        }

        public void UpdateFromRuleParameters()
        {
            // Any exception is swallowed, so a tab that fails also leaves the later tabs not
            // updated.
            try
            {
                ViewModels.ForEachExt(x =>
                {
                    x.UpdateFromRuleParameters();
                });
            }
            catch
            {
                
            }
        }

        public TJoinInfoVM CreateVm(TConnectionConfigAndSelectedWallTypesVm tConnection)
        {
            // The rule parameters are built from the wrapper's model, the shared defaults and the
            // configured type, so every tab starts from the same defaults.
            var viewModel = new TJoinInfoVM(_typesFilter, _extendEndsIsEnabled, _eventAggregator);
            viewModel.CreateRuleParameters(
                tConnection.Model,
                tConnection,
                _defaultsFrameInfo,
                _doc,
                _beamCache,
                _defaultsFrameInfo.DefaultCommonFramingSettings.ConfigType,
                _availableItemsRepository);
            return viewModel;
        }

        public void UpdateNames()
        {
            var hostTypeCaption = Localization.GetString("globalCaptionFrameHostType");
            
            for (int i = 0; i < ViewModels.Count; i++)
            {
                var item = ViewModels[i];
                // Tab 0 always gets the default caption. Any later tab gets the host-type caption
                // plus the roman numeral for its index, or the bare caption when no numeral is
                // returned.
                if (i == 0)
                {
                    item.DisplayName = Localization.GetString("globalCaptionDefaultType");
                }
                else
                {
                    var name = hostTypeCaption;
                    var romanNumber = NoggingInfoVM.GetRomanNumberFromIndex(i);
                    if (!string.IsNullOrWhiteSpace(romanNumber))
                    {
                        name = name + " " + romanNumber;
                    }
                    item.DisplayName = name;
                }
            }
        }

        public void AddClicked(int selectedTabIndex)
        {
            try
            {
                // Writes the source tab's pending edits into its model first, so the clone carries
                // the current values.
                ViewModels[selectedTabIndex].UpdateFromRuleParameters();
                var sourceConfig = Model.ConfigsByWallType[selectedTabIndex];
                // The copy drops the selected types so that it claims no wall type, and it is
                // marked non-default so that RemoveClicked may delete it.
                var configCopy = ObjectCopier.CloneXML(sourceConfig);
                configCopy.SelectedTypes.SelectedItems.Clear();
                configCopy.IsDefault = false;
                // The new config goes to the end of the model, the tab list and the wrapper list
                // alike, so its index is the old count in each. With tabs 0 to 2, the copy becomes
                // tab 3.
                Model.ConfigsByWallType.Add(configCopy);
                var configVm = new TConnectionConfigAndSelectedWallTypesVm(configCopy, this._availableItemsRepository, _eventAggregator);
                Add(CreateVm(configVm));
                ConfigsByWallType.Add(configVm);
                UpdateNames();
                // Recomputed after the wrapper is added, so the new tab's items take on the blocks
                // set by the other tabs.
                SetIsIsAllowedForSelection();
            }
            catch
            {

            }
        }

        public void RemoveClicked(int selectedTabIndex)
        {
            try
            {
                // The default config is never removed, so tab 0 as created by the constructor
                // stays in place.
                if (!Model.ConfigsByWallType[selectedTabIndex].IsDefault)
                {
                    ViewModels[selectedTabIndex].UpdateFromRuleParameters();
                    // Removal uses the same index in all three lists so that they stay aligned.
                    Model.ConfigsByWallType.RemoveAt(selectedTabIndex);
                    ViewModels.RemoveAt(selectedTabIndex);
                    ConfigsByWallType.RemoveAt(selectedTabIndex);
                    UpdateNames();
                    // Rebuilt from scratch so that types the removed tab had selected become
                    // selectable in the remaining tabs.
                    SetIsIsAllowedForSelection();
                }
            }
            catch
            {

            }
        }

        public RuleParameterProviderBase GetTabs()
        {
            // All T-join tabs are nested as one rule parameter whose value is the live ViewModels
            // collection, so later adds and removes show in the same tab.
            var tab = new PlatesDoubleTab(StudType.TJoinStud);
            tab.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection", "");
            tab.RuleParameters.Add(new RuleParameterExtended()
            {
                ValueObject = ViewModels, //TJoinInfoVM
                ToolTipDescription = "TabsInTab"
            });
            return tab;
        }

        public void ExecuteOnRuleParameters(Action<ObservableCollectionEx<RuleParameterExtended>> actionToExecute)
        {
            try
            {
                // The action runs on each tab's rule parameters in order, and an exception stops
                // the remaining tabs without being reported.
                ViewModels.ForEachExt(x => { actionToExecute(x.RuleParameters); });
            }
            catch
            {

            }
        }

        #endregion Methods
    }
}
