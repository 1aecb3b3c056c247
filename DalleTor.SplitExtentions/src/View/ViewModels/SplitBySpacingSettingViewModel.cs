using System;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Events;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.ElementExtentions;
using DalleTor.Revit.UnitUtilities;
using DalleTor.SplitExtentions.Settings;
using DalleTor.Wpf.Extensions.Base;
using Prism.Events;

namespace DalleTor.SplitExtentions.View.ViewModels;

/// <summary>
/// Edits the split by spacing settings of the configuration the repository makes current; the
/// lengths are shown in the document's units. Save, save as and rename of the repository store
/// the edited values; OK saves them (as a new configuration when the default one is current).
/// </summary>
public class SplitBySpacingSettingViewModel : ViewModelBaseWithUIValidation {
	private readonly IEventAggregator _eventAggregator;
	private readonly DocumentContainer _docH;
	private RepositoryManager<SplitBySpacingSettings> _repositoryVm;
	private SplitBySpacingSettings _currentConfig;
	private string _panelSize;
	private string _gap;

	public RelayCommand OkCommand { get; private set; }

	public RelayCommand CancelCommand { get; private set; }

	public RepositoryManager<SplitBySpacingSettings> RepositoryVm {
		get { return _repositoryVm; }
		set { SetProperty( ref _repositoryVm, value, nameof( RepositoryVm ) ); }
	}

	/// <summary>
	/// Gets or sets the panel size / split spacing, in the document's units
	/// </summary>
	public string PanelSize {
		get { return _panelSize; }
		set {
			SetProperty( ref _panelSize, value, nameof( PanelSize ) );
			Validate();
		}
	}

	/// <summary>
	/// Gets or sets the gap between the pieces, in the document's units
	/// </summary>
	public string Gap {
		get { return _gap; }
		set {
			SetProperty( ref _gap, value, nameof( Gap ) );
			Validate();
		}
	}

	public SplitBySpacingSettingViewModel( IEventAggregator eventAggregator, DocumentContainer docH,
		RepositoryManager<SplitBySpacingSettings> repositoryVm ) {
		_eventAggregator = eventAggregator;
		_docH = docH;
		_repositoryVm = repositoryVm;

		OkCommand = new RelayCommand( ExecuteOkCommand, o => !_uiErrors.Any() && _currentConfig != null );
		CancelCommand = new RelayCommand( o => CloseView( false ) );

		_eventAggregator.GetEvent<RepositorySaveInvokedEvent>().Subscribe( SaveConfig );
		_eventAggregator.GetEvent<RepositorySaveAsInvokedEvent>().Subscribe( SaveAsConfig );
		_eventAggregator.GetEvent<RepositoryRenameInvokedEvent>().Subscribe( RenameConfig );
		_eventAggregator.GetEvent<RepositoryChangedEvent<SplitBySpacingSettings>>().Subscribe( BindActiveConfig );
	}

	public override async void ViewLoaded() {
		await LoadSettings();
	}

	public Task LoadSettings() {
		return RepositoryVm.Init();
	}

	/// <summary>
	/// The current configuration with the edited values.
	/// </summary>
	public SplitBySpacingSettings GetCurrentConfiguration() {
		SplitBySpacingSettings config = _currentConfig.Clone();
		config.PanelSize = ToApi( _panelSize );
		config.Gap = ToApi( _gap );
		return config;
	}

	private void BindActiveConfig( SplitBySpacingSettings config ) {
		_currentConfig = config;
		PanelSize = MyUnit.ConvertLengthFromApiToVisibleStringValue( config.PanelSize, _docH.Doc );
		Gap = MyUnit.ConvertLengthFromApiToVisibleStringValue( config.Gap, _docH.Doc );
	}

	private void SaveConfig() {
		_eventAggregator.GetEvent<RepositorySaveEvent<SplitBySpacingSettings>>().Publish( GetCurrentConfiguration() );
	}

	private void SaveAsConfig() {
		_eventAggregator.GetEvent<RepositorySaveAsEvent<SplitBySpacingSettings>>().Publish( GetCurrentConfiguration() );
	}

	private void RenameConfig() {
		_eventAggregator.GetEvent<RepositoryRenameEvent<SplitBySpacingSettings>>().Publish( GetCurrentConfiguration() );
	}

	private void ExecuteOkCommand( object obj ) {
		if ( _currentConfig.GUID == RepositoryManager<SplitBySpacingSettings>.NonSavableConfigurationGuid ) {
			SaveAsConfig();
		}
		else {
			SaveConfig();
		}

		CloseView( true );
	}

	/// <summary>
	/// A size must be a number, the panel size above zero and the gap not below zero.
	/// </summary>
	private void Validate() {
		_uiErrors.Clear();
		if ( !IsLength( _panelSize, false ) ) {
			_uiErrors.Add( nameof( PanelSize ) );
		}

		if ( !IsLength( _gap, true ) ) {
			_uiErrors.Add( nameof( Gap ) );
		}

		OkCommand.OnCanExecuteChanged();
		RepositoryVm.UiErrors = UiErrors;
		RepositoryVm.CanExecute();
	}

	private bool IsLength( string text, bool zeroAllowed ) {
		try {
			double value = ToApi( text );
			return zeroAllowed ? value >= 0 : value > 0;
		}
		catch ( Exception ) {
			return false;
		}
	}

	private double ToApi( string text ) {
		return MyUnit.ConvertToApiFromVisibleStringValue( text, _docH.Doc, UnitType.UT_Length );
	}
}
