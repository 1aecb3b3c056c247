using DalleTor.Common;
using DalleTor.ElementExtentions;
using DalleTor.Revit.Extentions;
using DalleTor.Revit.Extentions.Common.Util.DataSharing;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanes;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanesByElements;
using DalleTor.Wpf.Extensions.Base;
using DalleTor.Wpf.Extensions.ObservableCollections;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalleTor.Revit.SmartWalls.UI.ViewModels
{
    /// <summary>
    /// View model for the dialog that picks the horizontal planes a wall is split at; it closes
    /// with true for OK or for a request to pick an element in the model.
    /// </summary>
    public class HorizontalPlanesSelectionViewModel : ViewModelBaseWithUIValidation
    {
        #region Fields and Properties

        /// <summary>
        /// Gets the active revit document
        /// </summary>
        public Document Doc { get { return _docH.Doc; } }

        /// <summary>
        /// Gets or sets the ok button command
        /// </summary>
        public RelayCommand OkCommand { get; private set; }

        /// <summary>
        /// Close 
        /// </summary>
        public RelayCommand CloseCommand { get; private set; }

        /// <summary>
        /// Gets or sets the command that checks all items
        /// </summary>
        public RelayCommand CheckAllCommand { get; private set; }

        /// <summary>
        /// Gets or sets the command that unchecks all items
        /// </summary>
        public RelayCommand CheckNoneCommand { get; private set; }

        /// <summary>
        /// Gets or sets the command that inverts the selection
        /// </summary>
        public RelayCommand InvertSelectionCommand { get; private set; }

        /// <summary>
        /// Gets or sets the command that propmts the user to select an element
        /// </summary>
        public RelayCommand PromptToSelectCommand { get; private set; }

        /// <summary>
        /// Gets or sets the activecollection of items to split the source element
        /// </summary>
        public ObservableCollectionWithItemChangeEvent<HorizontalPlaneViewModel> AvailableItems
        {
            get { return _availableItems; }
            // The handler is attached to every collection assigned, but no handler is removed from
            // the collection being replaced.
            set 
            {
                SetProperty(ref _availableItems, value, nameof(AvailableItems));
                if (_availableItems != null)
                {
                    _availableItems.ItemPropertyChanged += Item_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// References document object
        /// </summary>
        private DocumentContainer _docH;

        /// <summary>
        /// Builttin categories that we have access too
        /// </summary>
        private List<BuiltInCategory> _bics;

        /// <summary>
        /// Refrences active collection of items to split the element
        /// </summary>
        private ObservableCollectionWithItemChangeEvent<HorizontalPlaneViewModel>  _availableItems;

        #endregion Fileds and Poprties

        #region Contructors

        /// <summary>
        /// Contructs new viewmodel for HorizontalPlanesSelectionView
        /// Select items to sbarct when wall is splitted
        /// </summary>
        /// <param name="docH">Referrence to doc</param>
        /// <param name="bics"> Builtin categories of the elemnts</param>
        /// <param name="availableItems">List of viable items user can delete for split</param>
        public HorizontalPlanesSelectionViewModel(
           DocumentContainer docH,
           List<BuiltInCategory> bics,
           List<HorizontalPlaneViewModel> availableItems)
        {
            _docH = docH;
            _bics = bics;
            AvailableItems = new ObservableCollectionWithItemChangeEvent<HorizontalPlaneViewModel>(availableItems);
            InitializeCommands();

            // Any property change on this view model, not only an item change, refreshes whether
            // OK can run.
            this.PropertyChanged += HorizontalPlanesSelectionViewModel_PropertyChanged;
        }

        private void HorizontalPlanesSelectionViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Item_PropertyChanged(sender, e);
        }

        #endregion Contructors

        #region Methods

        /// <summary>
        /// Initialize all commands
        /// </summary>
        private void InitializeCommands()
        {
            OkCommand = new RelayCommand(ExecuteOkCommand, CanExecuteOkCommand);
            CloseCommand = new RelayCommand(ExecuteCancelCommand);
            CheckAllCommand = new RelayCommand(ExecuteCheckAllCommand, CanExecuteCheckAllCommand);
            CheckNoneCommand = new RelayCommand(ExecuteCheckNoneCommand, CanExecuteCheckNoneCommand);
            InvertSelectionCommand = new RelayCommand(ExecuteInvertSelectionCommand, CanExecuteInvertSelectionCommand);
            PromptToSelectCommand = new RelayCommand(ExecutePromptToSelectCommand, CanExecutePromptToSelectCommand);

        }

        /// <summary>
        /// Property change event raiser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the OK command is re-queried; the other commands have fixed or view-dependent
            // CanExecute results.
            OkCommand.OnCanExecuteChanged();
        }


        #region Ok
        /// <summary>
        /// Chceks if OK command can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecuteOkCommand(object obj)
        {
            // OK is enabled only while no UI validation errors are recorded; an empty list or no
            // selected planes does not block it.
            return !_uiErrors.Any();
        }

        /// <summary>
        /// Exectures ok command. Sets DialogResult to true;
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteOkCommand(object obj)
        {
            CloseView(true);
        }

        #endregion Ok
        #region Cancell
        /// <summary>
        /// Exectures Cancel command. Sets DialogResult to false;
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteCancelCommand(object obj)
        {
            CloseView(false);
        }

        #endregion Caneles
        #region Check All
        /// <summary>
        /// Detirmines if the check all command can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecuteCheckAllCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Checks all items
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteCheckAllCommand(object obj)
        {
            // Setting IsSelected on each item raises ItemPropertyChanged, which refreshes the OK
            // command once per item.
            foreach (HorizontalPlaneViewModel item in AvailableItems)
            {
                item.IsSelected = true;
            }
        }
        #endregion Check All

        #region Check None
        /// <summary>
        /// Detirmines if the check none command can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecuteCheckNoneCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Unchecks all items
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteCheckNoneCommand(object obj)
        {
            foreach (HorizontalPlaneViewModel item in AvailableItems)
            {
                item.IsSelected = false;
            }
        }

        #endregion Check None

        #region Invert selection
        /// <summary>
        /// Detirmines if the invretselection command can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecuteInvertSelectionCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Inverts selection
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteInvertSelectionCommand(object obj)
        {
            foreach (HorizontalPlaneViewModel item in AvailableItems)
            {
                item.IsSelected = !item.IsSelected;
            }
        }

        #endregion Invert selection

        #region Prompt to select
        /// <summary>
        /// Executres prompt to select command. Sets forom exit result to PromtElementSelect 
        /// </summary>
        /// <param name="obj"></param>
        private void ExecutePromptToSelectCommand(object obj)
        {
            // The result is set before closing so the caller can tell a pick request apart from a
            // plain OK, as both close with true.
            VmResult = ViewModelResult.PromtElementSelect;
            CloseView(true);
        }

        /// <summary>
        /// Detirmines if promt element select command can be executed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecutePromptToSelectCommand(object obj)
        {
            // Defaults to allowed; an error while reading the active view disables picking rather
            // than letting it fail later.
            bool result = true;
            try
            {
                //No selection of reference planes possible in a 3D view
                if (_bics.Any(bic => bic == BuiltInCategory.OST_CLines) 
                    && _docH.ActiveUiDocument.ActiveView is View3D)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                DalleTor.LoggingUtility.FileLogigng.WriteLine("Unexpected error:", ex);
            }

            return result;
        }

        #endregion Prompt to select

        #endregion Methods
    }

    /// <summary>
    /// Represents each datum plane
    /// </summary>
    public class HorizontalPlaneViewModel : DalleTor.Common.Model.DisplayModel<HorizontalSplitDatumPlane>
    {
        /// <summary>
        /// Gets or sets the offset
        /// </summary>
        public double Offset
        {
            // Setting Offset also writes to the wrapped plane, so edits reach the model at once,
            // whether or not the dialog is confirmed.
            get { return _offset; }
            set 
            {
                SetProperty(ref _offset, value, nameof(Offset));
                Value.Offset = value;
            }
        }

        /// <summary>
        /// Reference to the prope perty
        /// </summary>
        private double _offset;

        /// <summary>
        /// Represents entry for each horizontal plane
        /// </summary>
        /// <param name="horizontalSplitPlane"></param>
        public HorizontalPlaneViewModel(HorizontalSplitDatumPlane horizontalSplitPlane)
            : base(horizontalSplitPlane.E.UGUID, horizontalSplitPlane.E.E.Name, horizontalSplitPlane)
        {
            // The backing field is set directly so construction raises no change notification and
            // does not write back to the plane.
            _offset = horizontalSplitPlane.Offset;
        }
    }
}
