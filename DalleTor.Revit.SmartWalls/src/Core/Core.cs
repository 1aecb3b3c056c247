/*
 * Runs one Smart Walls command inside Revit, chosen by the action string. StartProtected sets
 * culture, language and licence state, and opens a TransactionGroup plus one Transaction. It then
 * dispatches on action to a private command method, whose Result decides whether the group is
 * assimilated into one undo step or rolled back. The split commands prompt for walls, build a
 * split-point provider, and run a splitter inside a DocumentContainer transaction, then report
 * walls that could not be split. The gap-by-type dialog fills and reads its table through the
 * Callback, CallbackfFill and SelectedParametersCallback hooks, all sharing _wallTypesXML. The
 * static uiApp must be set before Start, because almost every member reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Ac.Mui;
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementExtentions;
using DalleTor.ElementUtils;
using DalleTor.LoggingUtility;
using DalleTor.Revit.Extentions.BID.WallJoins;
using DalleTor.Revit.Extentions.BID.WallJoins.Configuration;
using DalleTor.Revit.Extentions.Common.Controls;
using DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers;
using DalleTor.Revit.Extentions.ExplodeWall;
using DalleTor.Revit.Extentions.GravityPoint;
using DalleTor.Revit.Extentions.Utilities;
using DalleTor.Revit.FramingExtensions4D.ViewModels.SmartWalls;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.BuisnessLogic.Selection;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.Revit.SmartWalls.Commands;
using DalleTor.Revit.SmartWalls.UI.InterlockSplit;
using DalleTor.Revit.SmartWalls.UI.ModelessMenu;
using DalleTor.Revit.SmartWalls.UI.ModelessMenu.Commands;
using DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels;
using DalleTor.Revit.UValue.Forms;
using DalleTor.Revit.UValue.Utils;
using DalleTor.SplitExtentions.Enums;
using DalleTor.SplitExtentions.View.ProfileSplitSettings;
using DalleTor.SplitExtentions.View.ViewModels;
using DalleTor.Utilities;
using Prism.Events;

namespace DalleTor.Revit.SmartWalls.Core
{
    /// <summary>
    /// Provides funcionality to the Smart Walls addin.
    /// </summary>
    internal class Core
    {
        /// <summary>
        /// Per-wall-type gap settings: GapConfig loads them, CallbackfFill and Callback read and
        /// update them, and GapConfig writes them back only when the dialog ends with OK. Both
        /// callbacks need GapConfig to have set this first.
        /// </summary>
        private DalleTor.Revit.Extentions.BID.WallJoins.Configuration.WallTypesXmlInformation _wallTypesXML;
		/// <summary>
		/// Key that picks the branch in StartProtected's switch. It is also passed through
		/// Localization.GetString to name transactions and the group, and compared with the
		/// transaction name in OnFailuresProcessing.
		/// </summary>
		public String action;
        public String actionParam;
        public String message;
        /// <summary>
        /// Static so that the static helpers GetWalls and GetWallsAsElements can reach it. It must
        /// be assigned before Start, since StartProtected dereferences uiApp.ActiveUIDocument
        /// straight away.
        /// </summary>
        public static UIApplication uiApp;
      
        /// <summary>
        /// Both are taken from uiApp.ActiveUIDocument in StartProtected, before any command runs.
        /// The selection-based split commands prompt through uiDocument.
        /// </summary>
        public Document document;
        public UIDocument uiDocument;
        public ElementSet elements;

        /// <summary>
        /// Set to Failed at the start of StartProtected and replaced by the chosen command's return
        /// value. After the switch, Succeeded assimilates _transactionGroup; any other value rolls
        /// it back.
        /// </summary>
        public Autodesk.Revit.UI.Result Result;
        
        /// <summary>
        /// Both collections are created empty in StartProtected; GapConfig builds its own local
        /// collections instead.
        /// </summary>
        private HashSet<ElementInfoCS> _selectedElements;
        private List<ElementInfoCS> _allElements;

        /// <summary>
        /// Started in StartProtected before the per-command Transaction, so every transaction a
        /// command commits becomes part of one undoable step, or disappears on rollback.
        /// </summary>
        private TransactionGroup _transactionGroup;

        /// <summary>
        /// Nothing in this class assigns it, so it stays false. With false, ModifyElements rejects
        /// a selection spanning several categories, disables the pick-categories button and turns
        /// off browser multi-select.
        /// </summary>
        private bool enableMultipleCategories;


        /// <summary>
        /// Returns Succeeded once ShowModelessMenu returns, so StartProtected assimilates the
        /// (empty) transaction group. The menu's own commands come from
        /// GetInterlockSplitCommandProvider.
        /// </summary>
        private Autodesk.Revit.UI.Result ShowInterlockSplitModelessMenu()
        {
            ModelessMenuManager service = new ModelessMenuManager("B37A716A-E23C-40EE-8954-58B866411017");
            var modelessMenuCommandProvider = new ModelessMenuCommandProvider();
            var menuProvider = modelessMenuCommandProvider.GetInterlockSplitCommandProvider();

            service.ShowModelessMenu(uiApp, menuProvider, Localization.GetString("cInterlockSplitMenu"));

            return Result.Succeeded;
        }
        /// <summary>
        /// Displays the interlock split settings form.
        /// </summary>
        private Autodesk.Revit.UI.Result OpenInterlockSplitSettings()
        {

            // Returns Cancelled whatever the dialog does, so StartProtected rolls back its
            // transaction group once the modal window closes.
            var doc = new DocumentContainer(Core.uiApp);
            // One EventAggregator instance goes to both the repository and the view model, so they
            // publish and subscribe on the same Prism channel.
            IEventAggregator eventAgregator = new EventAggregator();
            var repository = new InterlockingSplitSettingsRepositoryProvider().Provide(eventAgregator);

            var interlockSettings = new WallEndInterlockViewModel(eventAgregator, doc, repository);
            var form = new InterlockSplitSettingMainView(true);
            form.Title = Localization.GetString("cSplitByInterlockingSettings");
            // Subscribed before ShowDialog so the view model's Close event can end the modal loop
            // through the view's CloseView.
            interlockSettings.Close += form.CloseView;
            form.DataContext = interlockSettings;
            form.ShowDialog();

            return Result.Cancelled;
        }
        /// <summary>
        /// Adds interlocks to the ends of selected walls.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitByInterlockingSettings()
        {
           
            // Takes its walls from inside WallsInterlockSplitManager; this method only brackets
            // AddInterlockForWallEnds with a group and a transaction.
            var doc = new DocumentContainer(Core.uiApp);
            var spliter = new WallsInterlockSplitManager(doc);
            // The group is opened before the transaction and closed after it. The
            // SplitWallsFailuresPreprocessor handles failures raised while interlocks are added.
            doc.StartTransactionGroup(Localization.GetString("cSplitByInterlockingSettings"));
            doc.StartTransaction(Localization.GetString("cSplitByInterlockingSettings"),
                new SplitWallsFailuresPreprocessor(), null);

            var result = spliter.AddInterlockForWallEnds();
            // The flag is true exactly when the result is not Succeeded. The transaction is closed
            // first and then its enclosing group, in reverse order of opening.
            doc.CommitTransaction(result != Autodesk.Revit.UI.Result.Succeeded);
            doc.CommitTransactionGroup(result != Autodesk.Revit.UI.Result.Succeeded);

            return result;
        }

        /// <summary>
        /// Updates the interlocks of selected wall ends.
        /// </summary>
        private Autodesk.Revit.UI.Result UpdateInterlockSplit(InterlockUpdateType updateType)
        {

            // Same bracketing as SplitByInterlockingSettings, but calls UpdateWallEnd. updateType
            // is Update, Modify or ChangePosition depending on which of the three interlock
            // actions StartProtected matched.
            var doc = new DocumentContainer(Core.uiApp);
            var spliter = new WallsInterlockSplitManager(doc);
            doc.StartTransactionGroup(Localization.GetString("cSplitByInterlockingSettings"));
            doc.StartTransaction(Localization.GetString("cSplitByInterlockingSettings"),
                new SplitWallsFailuresPreprocessor(), null);

            var result = spliter.UpdateWallEnd(updateType);
            doc.CommitTransaction(result != Autodesk.Revit.UI.Result.Succeeded);
            doc.CommitTransactionGroup(result != Autodesk.Revit.UI.Result.Succeeded);

            return result;
        }

        /// <summary>
        /// Same pattern as ShowInterlockSplitModelessMenu, but takes the command set from
        /// GetCommandProvider and uses a separate menu identifier and title.
        /// </summary>
        private Autodesk.Revit.UI.Result ShowModelessMenu()
        {
            ModelessMenuManager service = new ModelessMenuManager("471B9B5D-D516-4368-B149-71DBA7FDA703");
            var modelessMenuCommandProvider = new ModelessMenuCommandProvider();
            var menuProvider = modelessMenuCommandProvider.GetCommandProvider();

            service.ShowModelessMenu(uiApp,menuProvider,Localization.GetString("menuTittleSplitWalls"));
            
            return Result.Succeeded;
        }


        /// <summary>
        /// Splits selected walls by grids or reference planes.
        /// </summary>

        private Autodesk.Revit.UI.Result SplitSelectedWallsByGridsNew(bool allGrids, SplitBy splitBy)
        {
            // allGrids selects between all grids or planes and only the selected ones. splitBy
            // selects grids by category or reference planes. For example,
            // cSplitWallsByAllReferencePlanes arrives here as (true, ExistingReferencePlanes).
            DocumentContainer doc = new DocumentContainer(Core.uiApp);
            SplitPointsByGridsPlanesProvider splitPointsByGridsPlanesProvider =
                SplitPointsByGridsPlanesProvider.Construct(doc, splitBy, SplitDirection.Vertical, allGrids);

            // Construct can return null; then the wall prompt is skipped and the command returns
            // Cancelled. The provider is built before the walls are known, and a provider that
            // exists is required before anything is prompted.
            if (splitPointsByGridsPlanesProvider != null)
            {
                // Returns the pre-selected walls, or prompts for them when there are none. The
                // IsBasicWall filter restricts what can be picked.
                var walls = WallSelectionManager.GetSelectedWallsOrPrompt(uiDocument,
                                Localization.GetString("messageSelectWall"),
                                new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall));

                if (!CollectionUtils.IsNullOrEmptyIList(walls))
                {
                    // Unlike SplitWallsBySpacingNewForAll, this path opens its own group inside
                    // the outer _transactionGroup. Both are named from the localized action.
                    doc.StartTransactionGroup(Localization.GetString(action));
                    doc.StartTransaction(Localization.GetString(action),
                        new SplitWallsFailuresPreprocessor(), null);
                    
                    WallsSpliterBySpacingType spliter =
                        new WallsSpliterBySpacingType(doc, splitPointsByGridsPlanesProvider);
                    // SpacingType.Unknown is passed because the split positions come from the
                    // grid/plane provider rather than from a spacing rule.
                    DalleTor.Revit.SmartWalls.Classes.SplitResult result = spliter.SplitWalls(walls, SpacingType.Unknown);
                    // Rolls back when the split did not succeed, as in every split command here.
                    // The invalid-wall report is shown afterwards, so it appears after the model
                    // changes are settled.
                    doc.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    doc.CommitTransactionGroup(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    ShowInvalidElementsReport(result);
                    return result.Result;
                }
            }

            return Result.Cancelled;
        }


        /// <summary>
        /// Shared by all spacing-based split actions. For example, cSplitWallsInHalf arrives as
        /// SpacingType.Half and cSplitWallsByNumber as ByNumberOfSplits. An empty or cancelled
        /// selection returns Cancelled before any transaction is opened.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallsBySpacingNewForAll(SpacingType spacingType)
        {
            var walls = WallSelectionManager.GetSelectedWallsOrPrompt(uiDocument,
                            Localization.GetString("messageSelectWall"),
                            new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall));

            if (!CollectionUtils.IsNullOrEmptyIList(walls))
            {
               
                DocumentContainer doc = new DocumentContainer(Core.uiApp);
                // Only a transaction is opened here, with no inner group; the outer
                // _transactionGroup from StartProtected still wraps it.
                doc.StartTransaction(Localization.GetString(action), new SplitWallsFailuresPreprocessor(),null);

                // SplitPointsProvider turns each WallInfo into the list of XYZ points where that
                // wall is cut, based on spacingType.
                IValueProvider<WallInfo, List<XYZ>> splitPointsProvider = new SplitPointsProvider(doc, spacingType);

                if (spacingType == SpacingType.Boundary)
                {
                   // Boundary is the only spacing type that swaps in a different provider; every
                   // other value keeps the generic SplitPointsProvider built just above.
                   splitPointsProvider = new SplitPointsByTopBoundaryProvider(doc, spacingType);
                }

                WallsSpliterBySpacingType spliter = new WallsSpliterBySpacingType(doc, splitPointsProvider);  
                // The spacing type goes to both the provider and SplitWalls, so both sides see the
                // same rule.
                DalleTor.Revit.SmartWalls.Classes.SplitResult result = spliter.SplitWalls(walls, spacingType);
                doc.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                ShowInvalidElementsReport(result);
                return result.Result;
            }

            return Result.Cancelled;
        }
        /// <summary>
        /// Splits selected walls from their picked end.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallsFromPickedEndNew()
        {
            // References are picked rather than elements so that each pick keeps its GlobalPoint.
            // That point is needed to tell which end of the wall was clicked. The multi-pick ends
            // on Escape.
            List<Reference> references = SelectionUtils.PromptUserToSelectInModelReferenceMultiEscape(uiApp.ActiveUIDocument, 
                                                                    ObjectType.Element, 
                                                                    new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall)
                                                                    , Localization.GetString("messageSelectWallEnd"));

            if (!CollectionUtils.IsNullOrEmptyIList(references))
            {
                DocumentContainer doc = new DocumentContainer(Core.uiApp);

                List<Wall> walls = new List<Wall>();
                // Pairs each wall's UniqueId with the end chosen for it.
                // SplitPointsProviderByReferenseEnd uses these pairs to decide where to cut each
                // wall.
                List<Tuple<string, SpacingType>> elementIdSpacingTypes = new List<Tuple<string, SpacingType>>();

                foreach (Reference reference in references)
                {
                    // GetElement(reference) as Wall yields null for anything that is not a Wall,
                    // and such picks are skipped. A wall picked twice is added twice to both
                    // lists.
                    var wall = doc.Doc.GetElement(reference) as Wall;
                    if (wall != null)
                    {
                        walls.Add(wall);
                        // The spacing type is derived from where on the wall the click landed, so
                        // the same wall clicked near its other end gives the other end's spacing
                        // type.
                        SpacingType spacingType = SplitManager.GetSpacingTypeByPickedEnd(wall, reference.GlobalPoint);
                        elementIdSpacingTypes.Add(Tuple.Create(wall.UniqueId, spacingType));
                    }
                }

                // If no pick resolved to a wall, no transaction is opened and Cancelled is
                // returned.
                if(!CollectionUtils.IsNullOrEmptyIList(elementIdSpacingTypes))
                { 
                    doc.StartTransaction(Localization.GetString(action), new SplitWallsFailuresPreprocessor(), null);
                    
                    WallsSpliterBySpacingType spliter = new WallsSpliterBySpacingType(doc, new SplitPointsProviderByReferenseEnd(doc, elementIdSpacingTypes));
                    // Unknown is passed because the per-wall end choice already lives in the
                    // provider's UniqueId list.
                    DalleTor.Revit.SmartWalls.Classes.SplitResult result = spliter.SplitWalls(walls, SpacingType.Unknown);
                    doc.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    ShowInvalidElementsReport(result);
                    return result.Result;
                }
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// Only SplitElementNotFound and DistFromEndIsTooSmall are reported; any other failure kind
        /// is ignored here. The first argument to ComposeSplittingFailMessage is always false in
        /// this class.
        /// </summary>
        private void ShowInvalidElementsReport(DalleTor.Revit.SmartWalls.Classes.SplitResult result)
        {
            
                if (result != null && !CollectionUtils.IsNullOrEmptyIList(result.InvalidWalls))
                {
                    // For example, invalid entries [DistFromEndIsTooSmall, some other kind] leave
                    // one match. That produces ComposeSplittingFailMessage(false, true, false).
                    var walls = result.InvalidWalls.FindAll(x =>
                        x.Item2 == SplitResultEnum.SplitElementNotFound || x.Item2 == SplitResultEnum.DistFromEndIsTooSmall);
                    if (!CollectionUtils.IsNullOrEmptyIList(walls))
                    {
                        SplitManager.ComposeSplittingFailMessage(false,
                            walls.Any(x => x.Item2 == SplitResultEnum.DistFromEndIsTooSmall),
                            walls.Any(x => x.Item2 == SplitResultEnum.SplitElementNotFound));
                    }               
                }
            

        }

        /// <summary>
        /// Used for cSplitHorizontally, cSplitWallsByLevel and
        /// cSplitWallsByReferencePlaneHorizontal, with the spacing types Horizontally, Levels and
        /// ReferenceLevels.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallsHorizontally(SpacingType spacingType)
        {
            var walls = WallSelectionManager.GetSelectedWallsOrPrompt(uiDocument,
                            Localization.GetString("messageSelectWall"),
                            new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall));

            if (!CollectionUtils.IsNullOrEmptyIList(walls))
            {
                var doc = new DocumentContainer(Core.uiApp);
                doc.StartTransactionGroup(Localization.GetString(action));
                doc.StartTransaction(Localization.GetString(action), new SplitWallsFailuresPreprocessor(),null);
                // No split-point provider is passed; WallsSpliterHorizontallyBySpacingType gets
                // only the document, and the spacing type arrives through SplitWalls.
                var spliter = new WallsSpliterHorizontallyBySpacingType(doc);
                DalleTor.Revit.SmartWalls.Classes.SplitResult result = spliter.SplitWalls(walls, spacingType);
                doc.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                doc.CommitTransactionGroup(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                
                ShowInvalidElementsReport(result);
                return result.Result;
            }

            return Result.Cancelled;
        }



        /// <summary>
        /// Splits selected wall by its core center.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallsByCoreCenter()
        {
            // The first pick is the wall whose core centre is used, limited to straight walls. The
            // cast is on the element the prompt returns, and a null result (the prompt was left)
            // returns Cancelled.
            var wall = (Wall)SelectionUtils.PromptUserToSelectInModel(uiApp.ActiveUIDocument,
                                                                    Autodesk.Revit.UI.Selection.ObjectType.Element,
                                                                    new StraightWallSelectionFilter(StraightWallSelectionFilter.IsStraightWall),
                                                                    Localization.GetString("messageSelectOneWall"), true);

            if (wall == null)
                return Result.Cancelled;

            // The filter for the second prompt is built from the first wall. Which walls may be
            // picked as splitting walls therefore depends on that first choice.
            List<Element> elements = SelectionUtils.PromptUserToSelectInModelMultiEscape(uiApp.ActiveUIDocument,
                                                                    Autodesk.Revit.UI.Selection.ObjectType.Element,
                                                                    new WallPickedByCoreCenterSelectionFilter(uiApp.ActiveUIDocument.Document, wall),
                                                                    Localization.GetString("messageSelectSplittingWalls"), false);
            List<Wall> walls = null;
            // A null or empty pick list means nothing was chosen, so nothing is split.
            if (elements != null && elements.Count > 0)
                walls = WallSelectionManager.ElementWallsToWalls(elements);
            else
                return Result.Cancelled; // no walls selected

            // Here SplitManager does the whole split through SplitByCoreCenter.
            // SplitWallsByCoreCenterNew reaches the same inputs but goes through a split-point
            // provider instead.
            SplitManager splitManager = new DalleTor.Revit.SmartWalls.Classes.SplitWalls.SplitManager(new DocumentContainer(uiApp));
            return splitManager.SplitByCoreCenter(walls,wall);
        }

        /// <summary>
        /// Splits selected wall by its core center,  new UI.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallsByCoreCenterNew()
        {
            // Same two prompts as SplitWallsByCoreCenter; only what is done with the picks
            // differs.
            var wall = (Wall)SelectionUtils.PromptUserToSelectInModel(uiApp.ActiveUIDocument,
                                                                    ObjectType.Element,
                                                                    new StraightWallSelectionFilter(StraightWallSelectionFilter.IsStraightWall),
                                                                    Localization.GetString("messageSelectOneWall"), true);

            if (wall == null)
                return Result.Cancelled;

            List<Element> elements = SelectionUtils.PromptUserToSelectInModelMultiEscape(uiApp.ActiveUIDocument,
                                                                    ObjectType.Element,
                                                                    new WallPickedByCoreCenterSelectionFilter(uiApp.ActiveUIDocument.Document, wall),
                                                                    Localization.GetString("messageSelectSplittingWalls"), false);
            List<Wall> walls = null;
            if (elements != null && elements.Count > 0)
                walls = WallSelectionManager.ElementWallsToWalls(elements);
            else
                return Result.Cancelled; // no walls selected

            DocumentContainer doc = new DocumentContainer(Core.uiApp);

            // The provider takes the first wall and the picked splitting walls, and gives the
            // split points on the first wall.
            SplitPointByCoreFacesProvider splitPointsProvider
                = SplitPointByCoreFacesProvider.Construct(doc, wall, walls);
            // Only the first picked wall is cut; the other walls only supply the positions through
            // the provider.
            return SplitWallBySplitPointsProvider(doc, wall, splitPointsProvider);
        }

        /// <summary>
        /// Splits selected wall by its core face,  new UI.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallsByCoreFaceNew()
        {
            // If the first prompt is left, this command returns Succeeded rather than Cancelled,
            // so StartProtected assimilates an empty group.
            DocumentContainer doc = new DocumentContainer(Core.uiApp);

            var wall = (Wall)SelectionUtils.PromptUserToSelectInModel(uiApp.ActiveUIDocument, ObjectType.Element
                , new StraightWallSelectionFilter(StraightWallSelectionFilter.IsStraightWall)
                , Localization.GetString("messageSelectOneWall")
                , true);
            if (wall == null) // aborted
            {
                return Result.Succeeded;
            }

            // Collects the picked core faces. The same list object goes to the selection filter,
            // so the filter sees the faces chosen so far while later picks are made.
            var references = new List<Reference>();

            // clear active selections
            SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);

            // select references until escape
            bool isEscapePressed = false;
            // Repeats single face picks until the prompt reports Escape. A prompt that returns
            // null without Escape just loops again.
            while (!isEscapePressed)
            {
                var reference = SelectionUtils.PromptUserToSelectInModelReference(uiApp.ActiveUIDocument,
                    ObjectType.Face,
                    new WallPickedByCoreFaceSelectionFilter(uiApp.ActiveUIDocument.Document, wall, references),
                    Localization.GetString("messageSelectWallFaces"), out isEscapePressed
                    );
                if (reference != null)
                    references.Add(reference);
            }

            // Construct Provider
            SplitPointByCoreFacesProvider splitPointsProvider
                = SplitPointByCoreFacesProvider.Construct(doc, wall, references);

            // If Escape is pressed at the first face prompt, the provider is built from an empty
            // reference list, and a null provider makes the call return Cancelled.
            return SplitWallBySplitPointsProvider(doc, wall, splitPointsProvider);

        }

        /// <summary>
        /// Any exception while splitting rolls back the split, is shown and reported as Cancelled;
        /// a null provider is also Cancelled.
        /// </summary>
        private Result SplitWallBySplitPointsProvider(DocumentContainer docH, Wall wall, IValueProvider<WallInfo, List<XYZ>> splitPointsProvider)
        {
            // The try covers the transaction calls as well, so an exception thrown after
            // StartTransaction still reaches the catch that closes both with the rollback flag.
            try
            {
                if (splitPointsProvider != null)
                {
                    // The group and transaction are opened only when a provider exists, so a null
                    // provider returns Cancelled with nothing open.
                    docH.StartTransactionGroup(Localization.GetString(action));
                    docH.StartTransaction(Localization.GetString(action), new SplitWallsFailuresPreprocessor(), null);
                    var spliter = new WallsSpliterBySpacingType(docH, splitPointsProvider);
                    // The wall is wrapped in a one-item list because SplitWalls works on lists;
                    // Unknown is passed since the provider already holds the split positions.
                    DalleTor.Revit.SmartWalls.Classes.SplitResult result = spliter.SplitWalls(new List<Wall>() {wall}, SpacingType.Unknown);
                    docH.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    docH.CommitTransactionGroup(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    ShowInvalidElementsReport(result);
                    return result.Result;
                }
            }
            catch (Exception e)
            {
                // The transaction is closed before the group, in the same order as the success
                // path, both with the flag true.
                docH.CommitTransaction(true);
                docH.CommitTransactionGroup(true);
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// Splits selected wall around its door host opening.
        /// </summary>
        private Autodesk.Revit.UI.Result SplitWallAroundDoorOpening()
        {
            try
            {
                // Takes pre-selected doors that are hosted in walls, or prompts for them. The
                // doors are passed on, not the walls.
                var doors = DoorSelectionManager.GetSelectedDoorsWithWallHostOrPrompt(uiDocument,
                    Localization.GetString("messageSelectDoor"));

                // An empty or cancelled door selection falls through to Cancelled without opening
                // a transaction.
                if (!CollectionUtils.IsNullOrEmptyIList(doors))
                {
                    DocumentContainer doc = new DocumentContainer(Core.uiApp);
                    doc.StartTransactionGroup(Localization.GetString(action));
                    doc.StartTransaction(Localization.GetString(action), new SplitWallsFailuresPreprocessor(), null);

                    // The splitter works out each host wall from its door.
                    var spliter = new WallsSplitterAroundDoor(doc);
                    DalleTor.Revit.SmartWalls.Classes.SplitResult result = spliter.SplitWalls(doors);
                    doc.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    doc.CommitTransactionGroup(result.Result != Autodesk.Revit.UI.Result.Succeeded);
                    ShowInvalidElementsReport(result);
                    return result.Result;
                }
            }
            catch (Exception e)
            {
                // An exception is logged with a dialog, and the method then returns Cancelled, so
                // StartProtected rolls back its group.
                FileLogigng.WriteLine("SplitWallAroundDoorOpening unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }

            return Result.Cancelled;
        }
        #region Old Logic.

        /// <summary>
        /// Shows the gap configuration by wall type.
        /// </summary>
        /// <param name="uiApp"></param>
        /// <returns></returns>
        public Autodesk.Revit.UI.Result GapConfig(UIApplication uiApp)
        {
            // CLEAR SELECTION
            UIDocument m_document_Current = new UIDocument(uiApp.ActiveUIDocument.Document);
            // Clears the selection only when something is selected.
            Autodesk.Revit.UI.Selection.Selection m_selection = m_document_Current.Selection;
            if (m_selection != null && m_selection.GetElementIds().Count > 0)
            {
                DalleTor.ElementUtils.SelectionUtils.ClearSelection(m_document_Current);
            }

            // GET SELECTION
            HashSet<ElementInfoCS> selectedElements = new HashSet<ElementInfoCS>();

            // Category ids of the accepted selected walls. Elements of these categories are later
            // collected from every document.
            HashSet<ElementId> m_categoryids_selected = new HashSet<ElementId>();
            // Keeps only elements in the Walls category whose type passes
            // ElementGetter.CheckForValidType, and wraps each one as a selected ElementInfoCS.
            foreach (Element sel in DalleTor.ElementUtils.SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument))
            {

                if (sel.Category != null && DalleTor.Utilities.Extensions.ElementIdExtensions.IntOrLong(sel.Category.Id) == (long)BuiltInCategory.OST_Walls)
                {
                    bool okType = true;

                    if (DalleTor.Utilities.Extensions.ElementIdExtensions.IntOrLong(sel.Category.Id) == (long)BuiltInCategory.OST_Walls)
                    {
                        okType = ElementGetter.CheckForValidType(sel, okType);
                    }

                    if (okType)
                    {
                        m_categoryids_selected.Add(sel.Category.Id);
                        selectedElements.Add(new ElementInfoCS(sel, true));
                    }
                }
            }

            // If elements were selected but none qualified, the dialog is not opened and Cancelled
            // is returned. With an empty selection the method goes on.
            if (selectedElements.Count() == 0 && uiApp.ActiveUIDocument.Selection.GetElementIds().Count > 0)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }



            // GET ALL DOCUMENTS (Need for Links)
            List<Document> m_alldocuments = DalleTor.ElementUtils.DocumentUtils.GetAllDocuments(uiApp.ActiveUIDocument.Document);

            // GET PROPERTIES
            bool m_is_selection_type = false;
            // GetTypeId of -1 (InvalidElementId) means the element is itself an element type. One
            // such element switches the collection below from instances to types.
            foreach (ElementInfoCS e in selectedElements)
            {
                if (DalleTor.Utilities.Extensions.ElementIdExtensions.IntOrLong(e.Element.GetTypeId()) == -1)
                {
                    m_is_selection_type = true;
                }

            }

            // For every collected category, each document in m_alldocuments is scanned. For
            // example, a host plus one link yields two collector passes per category.
            List<ElementInfoCS> allElements = new List<ElementInfoCS>();
            foreach (ElementId Id in m_categoryids_selected)
            {
                foreach (Document m_document in m_alldocuments)
                {

                    FilteredElementCollector collector = new FilteredElementCollector(m_document);

                    if (m_is_selection_type == false)
                    {
                        foreach (Element element in collector.OfCategoryId(Id).WhereElementIsNotElementType())
                        {
                            ElementInfoCS elementInfo = new ElementInfoCS(element, true);

                            // Documents are told apart by PathName; elements from any document
                            // whose path differs from the active one are marked ReadOnly, so
                            // linked elements show but cannot be edited.
                            if (uiApp.ActiveUIDocument.Document.PathName != m_document.PathName)
                            {
                                //editable is FALSE 
                                elementInfo.ReadOnly = true;
                            }

                            allElements.Add(elementInfo);
                        }
                    }
                    else
                    {

                        // Same collection as the instance branch, but of element types, chosen
                        // when the selection contained a type.
                        foreach (Element element in collector.OfCategoryId(Id).WhereElementIsElementType())
                        {

                            ElementInfoCS elementInfo = new ElementInfoCS(element, true);

                            if (uiApp.ActiveUIDocument.Document.PathName != m_document.PathName)
                            {
                                //editable is FALSE 
                                elementInfo.ReadOnly = true;
                            }

                            allElements.Add(elementInfo);
                        }
                    }


                }

            }

            // Elements from SelectCategoryInhWall's category list are appended after the collected
            // ones, with no ReadOnly marking.
            var compForm = new SelectCategoryInhWall(uiApp);
            compForm.GetAllCategories();

            foreach (Element element in compForm.Elements)
            {
                ElementInfoCS elementInfo = new ElementInfoCS(element, true);
                allElements.Add(elementInfo);
            }

            // Every element of allElements is also added to the selected set, so the browser opens
            // with all rows treated as selected.
            foreach (ElementInfoCS element in allElements)
            {
                selectedElements.Add(element);

            }


            // GET XML
            _wallTypesXML = AppDomainUtils.ApplicationData.DeserializeXml(typeof(WallTypesXmlInformation), WallJoinsManager.wallTypesXmlFileName) as WallTypesXmlInformation;
            // A null deserialization result is replaced by an empty configuration, so
            // AddUpdateType calls in the callbacks always have an object to work on.
            if (_wallTypesXML == null)
            {
                _wallTypesXML = new WallTypesXmlInformation();
            }


            // The list of parameter columns for this dialog, stored under its own file name,
            // separate from the wall-type gap file.
            List<ParameterInfo> parameterInfo = AppDomainUtils.ApplicationData.DeserializeXml(
                typeof(List<ParameterInfo>), "WallTypesGapConfiguration.xml") as List<ParameterInfo>;

            if (parameterInfo == null)
            {
                parameterInfo = new List<ParameterInfo>();

            }

            if (parameterInfo != null)
            {
                // SelectedParametersCallback makes sure the five gap columns exist and sit at the
                // front of the list before it is written back.
                SelectedParametersCallback(parameterInfo, null);
            }



            // The reordered list is saved under the same file name before the form opens.
            ElementBrowser.SaveSelectedParameters(parameterInfo, "WallTypesGapConfiguration.xml");


            // Reuses the generic export form; two browser buttons are hidden, and the title comes
            // from the gap configuration command.
            ExportDataForm exportDataForm = new ExportDataForm(uiApp);
            exportDataForm.Text = Localization.GetString("commandGapByTypeConfiguration");
            exportDataForm.elementBrowser2.bidBrowser.btGeneric1.Visible = false;
            exportDataForm.elementBrowser2.bidBrowser.buttonConfigureGrouping.Visible = false;


            // OPTIONS
            EventHandler callback = Callback;
            // These delegates connect the form to this class: CallbackfFill fills rows, Callback
            // copies edited rows back, and SelectedParametersCallback fixes column order.
            EventHandler callbackFill = CallbackfFill;
            EventHandler selectedParametersCallback = SelectedParametersCallback;

            exportDataForm.elementBrowser2._smartWallsCallback = selectedParametersCallback;

            short onlyParticularCategories = 0;

            // The form's own OK and Close handlers are removed and replaced with ones that only
            // set DialogResult and close. The outcome is then read from DialogResult after
            // ShowDialog returns.
            exportDataForm.buttonOk.Click -= new EventHandler(exportDataForm.buttonOk_Click);
            exportDataForm.buttonOk.Click += new EventHandler(TypesConfigButtonOk_Click);

            exportDataForm.buttonCancel.Click -= new EventHandler(exportDataForm.buttonClose_Click);
            exportDataForm.buttonCancel.Click += new EventHandler(TypesConfigButtonCancel_Click);

            // onlyParticularCategories is passed as 0. allElements is the full row set and
            // selectedElements is the set treated as selected.
            exportDataForm.ShowDialog(uiApp,
                m_alldocuments,
                allElements,
                selectedElements,
                onlyParticularCategories,
                callback,
                callbackFill);


            // Refresh
            callback(exportDataForm.elementBrowser2._dataTable, null);

            // Callback has already copied the table into _wallTypesXML even when the dialog was
            // cancelled; only OK writes the file to disk.
            if (exportDataForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                AppDomainUtils.ApplicationData.SerializeXml(_wallTypesXML, WallJoinsManager.wallTypesXmlFileName);


                return Autodesk.Revit.UI.Result.Succeeded;
            }


            return Autodesk.Revit.UI.Result.Cancelled;

        }

        /// <summary>
        /// Sets OK and closes the form that owns the clicked button. GapConfig reads that
        /// DialogResult after ShowDialog returns.
        /// </summary>
        public void TypesConfigButtonOk_Click(object sender, EventArgs e)
        {
            var frm = ((System.Windows.Forms.Button)sender).FindForm();
            {
                frm.DialogResult = DialogResult.OK;
                frm.Close();
            }
        }
        /// <summary>
        /// Mirror of the OK handler; Cancel makes GapConfig return Cancelled without saving the
        /// wall-type file.
        /// </summary>
        public void TypesConfigButtonCancel_Click(object sender, EventArgs e)
        {
            var frm = ((System.Windows.Forms.Button)sender).FindForm();

            frm.DialogResult = DialogResult.Cancel;
            frm.Close();
        }

        /// <summary>
        /// Copies every row of the table back into _wallTypesXML. Each row carries its
        /// WallTypeGapInformation in the GapInfo column that CallbackfFill added.
        /// </summary>
        protected virtual void Callback(object sender, EventArgs e)
        {


            System.Data.DataTable dataTable = sender as System.Data.DataTable;
            if (dataTable != null)
            {
                foreach (System.Data.DataRow row in dataTable.Rows)
                {
                    // The object in GapInfo is updated in place and then passed to AddUpdateType,
                    // so the stored configuration receives the edited values.
                    WallTypeGapInformation wallTypeGapInformation = row["GapInfo"] as WallTypeGapInformation;
                    // The allow-joins column holds a bool, cast directly; the column is found by
                    // its localized caption.
                    wallTypeGapInformation.AllowJoins = (bool)row[Localization.GetString("globalCaptionSWAllowJoins")];
                    // Each distance is parsed from the text shown in the cell into API length
                    // units. A cell that fails to parse leaves that field at its previous value;
                    // for example, text such as abc in the gap distance column keeps the old
                    // GapDistance.
                    try
                    {
                        wallTypeGapInformation.GapDistance = DalleTor.Revit.UnitUtilities.MyUnit.ConvertToApiFromVisibleStringValue(
                       DalleTor.Utilities.DtUtilities.GetRowValue<string>(row, Localization.GetString("globalCaptionSWGapDistance")),
                       uiApp.ActiveUIDocument.Document, UnitType.UT_Length);
                    }
                    catch
                    {
                    }

                    try
                    {
                        wallTypeGapInformation.GapDistanceNonStructural = DalleTor.Revit.UnitUtilities.MyUnit.ConvertToApiFromVisibleStringValue(
                        DalleTor.Utilities.DtUtilities.GetRowValue<string>(row, Localization.GetString("globalCaptionSWGapDistanceNonStructural")),
                        uiApp.ActiveUIDocument.Document, UnitType.UT_Length);
                    }
                    catch
                    {
                    }

                    try
                    {
                        wallTypeGapInformation.GapDistanceHorizontal = DalleTor.Revit.UnitUtilities.MyUnit.ConvertToApiFromVisibleStringValue(
                        DalleTor.Utilities.DtUtilities.GetRowValue<string>(row, Localization.GetString("globalCaptionSWGapDistanceHorizontal")),
                        uiApp.ActiveUIDocument.Document, UnitType.UT_Length);
                    }
                    catch
                    {
                    }

                    try
                    {
                        wallTypeGapInformation.GapDistanceNonStructuralHorizontal = DalleTor.Revit.UnitUtilities.MyUnit.ConvertToApiFromVisibleStringValue(
                        DalleTor.Utilities.DtUtilities.GetRowValue<string>(row, Localization.GetString("globalCaptionSWGapDistanceNonStructuralHorizontal")),
                        uiApp.ActiveUIDocument.Document, UnitType.UT_Length);
                    }
                    catch
                    {
                    }
                    // Called once per row, after all four distances have been tried, so a partly
                    // unparsable row still stores its valid fields.
                    _wallTypesXML.AddUpdateType(wallTypeGapInformation);
                }
            }
        }


        /// <summary>
        /// Ensures the five gap columns are in the list and puts them first, in the order allow
        /// joins, gap distance, non-structural, horizontal, non-structural horizontal, with all
        /// other entries after them.
        /// </summary>
        protected virtual void SelectedParametersCallback(object sender, EventArgs e)
        {
            // Anything other than a List<ParameterInfo> is ignored, which is why GapConfig can
            // also call this with the list as sender.
            List<ParameterInfo> infos = sender as List<ParameterInfo>;
            if (infos != null)
            {

                // Matching is by localized caption, so a saved list whose captions are in another
                // language gets new entries inserted. The third constructor argument keeps the
                // resource key.
                if (!infos.Any(x => x.Name == Localization.GetString("globalCaptionSWAllowJoins")))
                {
                    infos.Insert(0, new ParameterInfo(Localization.GetString("globalCaptionSWAllowJoins"), StorageType.String, "globalCaptionSWAllowJoins"));
                }

                if (!infos.Any(x => x.Name == Localization.GetString("globalCaptionSWGapDistance")))
                {
                    infos.Insert(0, new ParameterInfo(Localization.GetString("globalCaptionSWGapDistance"), StorageType.String, "globalCaptionSWGapDistance"));
                }

                if (!infos.Any(x => x.Name == Localization.GetString("globalCaptionSWGapDistanceNonStructural")))
                {
                    infos.Insert(0, new ParameterInfo(Localization.GetString("globalCaptionSWGapDistanceNonStructural"), StorageType.String, "globalCaptionSWGapDistanceNonStructural"));
                }

                if (!infos.Any(x => x.Name == Localization.GetString("globalCaptionSWGapDistanceHorizontal")))
                {
                    infos.Insert(0, new ParameterInfo(Localization.GetString("globalCaptionSWGapDistanceHorizontal"), StorageType.String, "globalCaptionSWGapDistanceHorizontal"));
                }

                if (!infos.Any(x => x.Name == Localization.GetString("globalCaptionSWGapDistanceNonStructuralHorizontal")))
                {
                    infos.Insert(0, new ParameterInfo(Localization.GetString("globalCaptionSWGapDistanceNonStructuralHorizontal"), StorageType.String, "globalCaptionSWGapDistanceNonStructuralHorizontal"));
                }

                // Removing all five and re-inserting each at index 0 in reverse order fixes the
                // order. For example, [Mark] becomes [allow joins, gap distance, non-structural,
                // horizontal, non-structural horizontal, Mark].
                try
                {                
                var allowJoinsInfo = infos.Find(x => x.Name == Localization.GetString("globalCaptionSWAllowJoins"));
                if (allowJoinsInfo != null)
                {
                    infos.Remove(allowJoinsInfo);
                }

                var gapDistanceInfo = infos.Find(x => x.Name == Localization.GetString("globalCaptionSWGapDistance"));
                if (gapDistanceInfo != null)
                {
                    infos.Remove(gapDistanceInfo);
                }

                var gapDistanceNonStructuralInfo = infos.Find(x => x.Name == Localization.GetString("globalCaptionSWGapDistanceNonStructural"));
                if (gapDistanceNonStructuralInfo != null)
                {
                    infos.Remove(gapDistanceNonStructuralInfo);
                }

                var gapDistanceHorizontalInfo = infos.Find(x => x.Name == Localization.GetString("globalCaptionSWGapDistanceHorizontal"));
                if (gapDistanceHorizontalInfo != null)
                {
                    infos.Remove(gapDistanceHorizontalInfo);
                }

                var gapDistanceNonStructuralHorizontalInfo = infos.Find(x => x.Name == Localization.GetString("globalCaptionSWGapDistanceNonStructuralHorizontal"));
                if (gapDistanceNonStructuralHorizontalInfo != null)
                {
                    infos.Remove(gapDistanceNonStructuralHorizontalInfo);
                }

                if (gapDistanceNonStructuralHorizontalInfo != null)
                {
                    infos.Insert(0, gapDistanceNonStructuralHorizontalInfo);
                }

                if (gapDistanceHorizontalInfo != null)
                {
                    infos.Insert(0, gapDistanceHorizontalInfo);
                }

                if (gapDistanceNonStructuralInfo != null)
                {
                    infos.Insert(0, gapDistanceNonStructuralInfo);
                }

                if (gapDistanceInfo != null)
                {
                    infos.Insert(0, gapDistanceInfo);
                }

                if (allowJoinsInfo != null)
                {
                    infos.Insert(0, allowJoinsInfo);
                }
                }
                catch
                {

                }
                

            }
        }

        /// <summary>
        /// Adds a GapInfo column and fills each row's gap cells from _wallTypesXML, turning stored
        /// lengths into display strings of the active document's units.
        /// </summary>
        protected virtual void CallbackfFill(object sender, EventArgs e)
        {


            System.Data.DataTable dataTable = sender as System.Data.DataTable;

            // Adding a column whose name already exists throws DuplicateNameException, which is
            // swallowed. Filling the table a second time therefore reuses the existing GapInfo
            // column.
            try
            {
                dataTable.Columns.Add("GapInfo", typeof(WallTypeGapInformation));
            }
            catch
            {
            }


            if (dataTable != null)
            {
                foreach (System.Data.DataRow row in dataTable.Rows)
                {
                    // Each row's ElementInfoCS is kept in the AGAElementHid column, and its
                    // Element is the key for the gap configuration.
                    ElementInfoCS element = row["AGAElementHid"] as ElementInfoCS;

                    // AddUpdateType on an element returns the stored entry for its type, creating
                    // one when none exists, so every row gets an object.
                    WallTypeGapInformation wallTypeGapInformaion = _wallTypesXML.AddUpdateType(element.Element);

                    // Storing the object in the row lets Callback update the same instance later
                    // without another lookup.
                    row["GapInfo"] = wallTypeGapInformaion;

                    row[Localization.GetString("globalCaptionSWAllowJoins")] = wallTypeGapInformaion.AllowJoins;
                    // The four lengths are formatted in the units of the active document, the same
                    // document Callback uses when parsing them back.
                    row[Localization.GetString("globalCaptionSWGapDistance")] = DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(wallTypeGapInformaion.GapDistance, uiApp.ActiveUIDocument.Document);
                    row[Localization.GetString("globalCaptionSWGapDistanceNonStructural")] = DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(wallTypeGapInformaion.GapDistanceNonStructural, uiApp.ActiveUIDocument.Document);
                    row[Localization.GetString("globalCaptionSWGapDistanceHorizontal")] = DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(wallTypeGapInformaion.GapDistanceHorizontal, uiApp.ActiveUIDocument.Document);
                    row[Localization.GetString("globalCaptionSWGapDistanceNonStructuralHorizontal")] = DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(wallTypeGapInformaion.GapDistanceNonStructuralHorizontal, uiApp.ActiveUIDocument.Document);


                }
            }
        }


        #endregion

        /// <summary>
        /// Inserts gravity points for walls in a fixed order: check that a usable family exists,
        /// get the selection or prompt for it, gather information from all documents, then insert.
        /// If the first two steps fail, Cancelled is returned and the transaction started in
        /// StartProtected is rolled back.
        /// </summary>
        private Autodesk.Revit.UI.Result InsertGravityPoints(Transaction tr)
        {
            try
            {

                // The third constructor argument is false here and true in InsertOneGravityPoint;
                // otherwise the two commands build the manager identically.
                var mgr = new GravityPointManager(uiApp, Localization.GetString("menuItemInsertGravityPoints"), false, Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation),true));
                // Both the processed categories and the selectable categories are limited to
                // Walls.
                mgr.AllowedCategories = new List<long>() { (long)BuiltInCategory.OST_Walls };
                mgr.AllowedSelectionCategories = new BuiltInCategory[] { BuiltInCategory.OST_Walls };


                if (mgr.CheckIfAnyGenericFamilyIsAvailableForInsertionAsGravityPoint())
                {
                    if (mgr.RetrieveOrPromptToGetSelectedElements())
                    {
                        mgr.FillAllDocumentsInformation();

                        // Called in both gravity point commands; only the constructor flag differs
                        // between them.
                        return mgr.InsertGravityPointsByMass();
                    }
                }
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }
            // Reached after an exception (logged with a dialog) or when either check fails.
            return Autodesk.Revit.UI.Result.Cancelled;
        }

        /// <summary>
        /// Same sequence as InsertGravityPoints, with the manager's third constructor argument set
        /// to true and its own localized title.
        /// </summary>
        private Autodesk.Revit.UI.Result InsertOneGravityPoint(Transaction tr)
        {
            try
            {
                var mgr = new GravityPointManager(uiApp, Localization.GetString("menuItemInsertOneGravityPoint"), true, Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation(uiApp.ActiveUIDocument.Document.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), true));
                mgr.AllowedCategories = new List<long>() { (long)BuiltInCategory.OST_Walls };
                mgr.AllowedSelectionCategories = new BuiltInCategory[] { BuiltInCategory.OST_Walls };

                if (mgr.CheckIfAnyGenericFamilyIsAvailableForInsertionAsGravityPoint())
                {
                    if (mgr.RetrieveOrPromptToGetSelectedElements())
                    {
                        mgr.FillAllDocumentsInformation();

                        return mgr.InsertGravityPointsByMass();
                    }
                }
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }
            return Autodesk.Revit.UI.Result.Cancelled;
        }

        /// <summary>
        /// Static so it survives the repeated calls of JoinWalls. StartProtected resets it to
        /// Cancelled before the first round.
        /// </summary>
        public static Autodesk.Revit.UI.Result JoinSesionResult = Autodesk.Revit.UI.Result.Cancelled;

        /// <summary>
        /// Joins walls depending on the user form configuration.
        /// </summary>
        private Autodesk.Revit.UI.Result JoinWalls()
        {
            // A new JoinManager is built on each round, since JoinWalls calls itself after each
            // successful join.
            var manager = new DalleTor.Revit.SmartWalls.BuisnessLogic.JoinWalls.JoinManager(new DocumentContainer(uiApp));

            bool isCanceled = false;
            // Asks for exactly two straight basic walls. The isCanceled output is not read; a
            // cancelled prompt shows up as fewer than two walls.
            var walls = WallSelectionManager.GetSpecificNumberOfWallsOrPrompt(uiDocument,
                Localization.GetString("messageSelectWall")
                , new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall), 2, out isCanceled);

            if (walls != null && walls.Count > 1)
            {

                // After a successful join the flag becomes Succeeded and the user is asked for the
                // next pair. The rounds end when a prompt yields fewer than two walls.
                if (manager.Join(walls) == Autodesk.Revit.UI.Result.Succeeded)
                {
                    JoinSesionResult = Autodesk.Revit.UI.Result.Succeeded;
                    JoinWalls();
                }

            }

            // Succeeded if any round joined walls. For example, joining one pair and then pressing
            // Escape returns Succeeded; pressing Escape at once returns Cancelled.
            return JoinSesionResult;
        }

        /// <summary>
        /// Allows joins of the selected walls according to the configuration form.
        /// </summary>
        private Autodesk.Revit.UI.Result AllowCustom()
        {
            // GetWalls uses the pre-selected straight walls or prompts for them.
            List<Wall> selectedWalls = GetWalls();

            WallJoinsManager workManager = new WallJoinsManager(uiApp); //that file consist manager for main actions.

            // The progress bar is hidden after the try/catch, and the catch takes every exception,
            // so the bar is hidden on both success and failure.
            DalleTor.ProgressBar.Progress.Show(Localization.GetString("commandCustomAllow"), true);
            Result result = Result.Succeeded;
            try
            {
                // Applies the joins configuration to the chosen walls. Any exception is logged
                // with a dialog and makes the result Cancelled.
                workManager.AllowWallJoinsToSelectedFormConfig(selectedWalls, uiApp);
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
                result = Result.Cancelled;
            }
            DalleTor.ProgressBar.Progress.Hide(true);

            // The active view is refreshed after the joins change, whether or not the call
            // succeeded.
            DalleTor.ElementUtils.DocumentRefreshUtils.RefreshActiveView(uiApp.ActiveUIDocument);

            return result;
        }

        /// <summary>
        /// Passes null for the walls; WallJoinsManager works on whatever it picks itself. Returns
        /// Succeeded without checking the outcome.
        /// </summary>
        private Autodesk.Revit.UI.Result ClickJoinShorten()
        {
            new WallJoinsManager(uiApp).ClickJoinsShorten(null, uiApp);
            return Result.Succeeded;
        }

        private Autodesk.Revit.UI.Result ClickJoinLengthen()
        {
            new WallJoinsManager(uiApp).ClickJoinsLenthen(null, uiApp);
            return Result.Succeeded;
        }

        /// <summary>
        /// Used from ModifyElements' AllChangeGap case. Unlike ChangeGapDistanceTYPEConfig it shows
        /// no progress bar but refreshes the active view at the end.
        /// </summary>
        private Autodesk.Revit.UI.Result ChangeGapDistanceConfig()
        {
            // One wall list feeds both steps below, so the type-based gap change and the interlock
            // reset apply to the same walls.
            List<Wall> selectedWalls = GetWalls();
            WallJoinsManager workManager = new WallJoinsManager(uiApp); //that file consist manager for main actions.
            Result result = Result.Succeeded;

            try
            {
                workManager.ChangeGapDistanceFromTYPEConfig(selectedWalls);
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
                result = Result.Cancelled;
            }

            // The interlock splits are reset separately, so they still run if the type-based gap
            // change throws; either failure is shown and cancels the command.
            try
            {
                //UPDATE INTERLOCK SPLITS
                SplitManager spliter = new SplitManager(new DocumentContainer(uiApp));
                // Runs even when the type-based change above threw, because it is in its own try.
                spliter.ChangeGapDistanceToDefault(selectedWalls);
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
                result = Result.Cancelled;
            }
            // The refresh happens after both steps, so the view shows the final state.
            DalleTor.ElementUtils.DocumentRefreshUtils.RefreshActiveView(uiApp.ActiveUIDocument);

            return result;
        }

        /// <summary>
        /// The dispatcher entry for commandChangeGapToDefault: same two steps as
        /// ChangeGapDistanceConfig, wrapped in a progress bar and without a view refresh.
        /// </summary>
        private Autodesk.Revit.UI.Result ChangeGapDistanceTYPEConfig()
        {
            List<Wall> selectedWalls = GetWalls();
            WallJoinsManager workManager = new WallJoinsManager(uiApp); //that file consist manager for main actions.
            // The progress bar is shown before either step and hidden after both try blocks, so
            // both steps run while it is visible.
            DalleTor.ProgressBar.Progress.Show(Localization.GetString("commandChangeGapToDefault"), true);
            Result result = Result.Succeeded;
            try
            {
                workManager.ChangeGapDistanceFromTYPEConfig(selectedWalls); //just make some actions with walls (mainly set parameters to selected walls).
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
                result = Result.Cancelled;
            }

            try
            {
                //UPDATE INTERLOCK SPLITS
                SplitManager spliter = new SplitManager(new DocumentContainer(uiApp));
                spliter.ChangeGapDistanceToDefault(selectedWalls);
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
                result = Result.Cancelled;
            }

            DalleTor.ProgressBar.Progress.Hide(true);
            return result;
        }

        /// <summary>
        /// Passes null for the walls, like the shorten and lengthen commands, and returns Succeeded
        /// without checking the outcome.
        /// </summary>
        private Autodesk.Revit.UI.Result ClickJoinsReverse()
        {
            List<Wall> selectedWalls = null;

            new WallJoinsManager(uiApp).ClickJoinsReverse(selectedWalls, uiApp);
            return Result.Succeeded;
        }

        /// <summary>
        /// Used by ModifyElements' AllDisAllow case. Unlike DisAllowCustomTypeConfig, exceptions
        /// are not caught here and propagate to the caller.
        /// </summary>
        private Autodesk.Revit.UI.Result DisAllowCustom()
        {
            List<Wall> selectedWalls = GetWalls();
            new WallJoinsManager(uiApp).DisallowWallJoinsToSelectedFormTypesConfig(selectedWalls, uiApp);
            DalleTor.ElementUtils.DocumentRefreshUtils.RefreshActiveView(uiApp.ActiveUIDocument);
            return Result.Succeeded;
        }

        /// <summary>
        /// Dispatcher version of DisAllowCustom: wraps the same call in a progress bar and turns
        /// any exception into a logged dialog and Cancelled, without refreshing the view.
        /// </summary>
        private Autodesk.Revit.UI.Result DisAllowCustomTypeConfig()
        {
            List<Wall> selectedWalls = GetWalls();
            WallJoinsManager workManager = new WallJoinsManager(uiApp); //that file consist manager for main actions.
            DalleTor.ProgressBar.Progress.Show(Localization.GetString("commandCustomDisAllow"), true);
            Result result = Result.Succeeded;
            try
            {
                workManager.DisallowWallJoinsToSelectedFormTypesConfig(selectedWalls, uiApp);
            }
            catch (Exception e)
            {
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
                result = Result.Cancelled;
            }

            DalleTor.ProgressBar.Progress.Hide(true);
            return result;
        }

        /// <summary>
        /// Opens the joins configuration form and returns Succeeded whatever the user does in it.
        /// </summary>
        private Autodesk.Revit.UI.Result ShowConfiguration()
        {
            WallJoinsConfiguration.ShowConfigurationForm(uiApp, Localization.GetString("commandConfiguration"));
            return Result.Succeeded;
        }

        /// <summary>
        /// Decomposes the selected walls into their layers.
        /// </summary>
        private Autodesk.Revit.UI.Result DecomposeWallsTransaction()
        {
            // An empty or cancelled selection returns Cancelled, so the transaction started in
            // StartProtected is rolled back.
            try
            {
                List<Element> walls = GetWallsAsElements();
                if (walls == null || walls.Count == 0)
                {
                    return Result.Cancelled;
                }

                // The walls are passed as Element because ExplodeTransaction takes a list of
                // elements.
                new DalleTor.Revit.Extentions.ExplodeWall.CommandRunner(uiApp).ExplodeTransaction(walls);
            }
            catch (Exception e)
            {
                // After a logged exception the method still falls through to Succeeded, so
                // StartProtected assimilates whatever was changed before the failure.
                FileLogigng.WriteLine("Unexpected error:", e, LoggingLevel.ShowDialogAndWriteToEventsLog);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Returns selected by user walls depending on user selection.
        /// If no walls are selected user is prompt to select wall(s).
        /// </summary>
        /// <returns></returns>
        private static List<Wall> GetWalls()
        {
            // Static because it only reads the static uiApp. Uses the IsStraightWall filter, while
            // the split commands use IsBasicWall.
            return DalleTor.Revit.SmartWalls.BuisnessLogic.Selection.WallSelectionManager.GetSelectedWallsOrPrompt(uiApp.ActiveUIDocument, Localization.GetString("messageSelectWall"), new StraightWallSelectionFilter(StraightWallSelectionFilter.IsStraightWall));
        }

        /// <summary>
        /// Same selection as GetWalls, returned as a list of Element for APIs that take elements.
        /// </summary>
        private static List<Element> GetWallsAsElements()
        {
            List<Wall> walls = DalleTor.Revit.SmartWalls.BuisnessLogic.Selection.WallSelectionManager.GetSelectedWallsOrPrompt(uiApp.ActiveUIDocument, Localization.GetString("messageSelectWall"), new StraightWallSelectionFilter(StraightWallSelectionFilter.IsStraightWall));

            // A null selection result is passed on as null, not as an empty list, and
            // DecomposeWallsTransaction checks both.
            if (walls == null)
            {
                return null;
            }

            return walls.Cast<Element>().ToList();
        }




        /// <summary>
        /// Modify walls form.
        /// </summary>
        private Autodesk.Revit.UI.Result ModifyElements(Transaction tr, MultiConfigurationController2 controllerMC = null)
        {
            // The outer loop exists only for HiddenDocumentsChanged, which rebuilds the whole form
            // from scratch; every other exit code ends with a return. tr must already be started
            // by the caller.
            while (true)
            {
                // Hides any progress bar left from a previous round before the modal form opens.
                DalleTor.ProgressBar.Progress.Hide();
                // With multiple categories disabled, a mixed-category selection stops the command
                // with a warning before the form is built.
                if (!enableMultipleCategories)
                {
                    if (DalleTor.ElementUtils.SelectionUtils.IsMultipleCategoriesSelected(uiApp.ActiveUIDocument))
                    {
                        DalleTor.Revit.Extentions.Utilities.MessageBoxUtilities.ShowMessage("messageMultipleCategoriesSelected", System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return Result.Cancelled;
                    }
                }

                // Limits the form to the Walls category.
                HashSet<long> m_categoryids_allowed = new HashSet<long>() { (long)BuiltInCategory.OST_Walls };


                MODIFY2_TEST modify2 = new MODIFY2_TEST();
                modify2.CategoryIds = m_categoryids_allowed;
                modify2.BidLibraryLocation = DalleTor.Revit.Extentions.Utilities.LibraryUtilities.GetLibraryLocation
                (uiApp.ActiveUIDocument.Document.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), false);


                // Modify2MenuController and the optional multi-configuration controller supply the
                // Smart Walls behaviour to the generic form.
                modify2.FormController = new Revit.SmartWalls.UI.Controllers.Modify2MenuController();

                if (controllerMC != null)
                {
                    modify2.FormMultiConfigurationController = controllerMC;
                }

                if (!enableMultipleCategories)
                {
                    modify2.DissablePickCategoriesButton(false);
                }


                modify2.Text = Localization.GetString("commandModifyElements");
                modify2.elementBrowser.MultiSelect = this.enableMultipleCategories;
                // Widened by 120 only while the static MODIFY2_TEST.width is still 0. For example,
                // a default width W opens as W plus 120.
                if (MODIFY2_TEST.width == 0)
                {
                    modify2.Width = modify2.Width + 120;
                }



                modify2.elementBrowser.BidLibraryLocation = DalleTor.Revit.Extentions.Utilities.LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation);
                // The first ShowDialog passes the UIApplication; later re-shows inside the loop
                // call the parameterless overload.
                modify2.ShowDialog(uiApp, "");

                bool retry = false;
                bool finished = false;

                // The dialog closes to let this method run an action, then is shown again. Each
                // case resets ExitCode to OK before showing it again, so a plain close afterwards
                // reaches the default branch and ends the loop.
                while (!finished)
                {
                    switch (modify2.ExitCode)
                    {
                        // Sets retry, which makes the outer loop build a new form instead of
                        // re-showing this one.
                        case DalleTor.Global.FormExitCodes.HiddenDocumentsChanged:
                            {
                                modify2.ExitCode = DalleTor.Global.FormExitCodes.OK;
                                retry = true; //start again
                                finished = true;
                                break;
                            }

                        // Lets the user pick one element in the model and reopens the same form,
                        // which keeps its state.
                        case DalleTor.Global.FormExitCodes.PickCategories:
                            {
                                DalleTor.ElementUtils.SelectionUtils.PickOne(uiApp.ActiveUIDocument);
                                modify2.ExitCode = DalleTor.Global.FormExitCodes.OK;
                                modify2.ShowDialog();
                                break;
                            }


                        // The open transaction is committed before AllowCustom runs and restarted
                        // in finally. The form can then keep working inside a started transaction
                        // even if AllowCustom throws.
                        case DalleTor.Global.FormExitCodes.AllAllow:
                            {
                                modify2.ExitCode = DalleTor.Global.FormExitCodes.OK;

                                // Committing here keeps the form's earlier edits in their own
                                // transaction, separate from the joins change.
                                tr.Commit();

                                try
                                {
                                    AllowCustom();
                                }
                                finally
                                {
                                    tr.Start();
                                }

                                // RestoreState is true only for the re-show, so the form comes
                                // back in the state it was closed in.
                                modify2.RestoreState = true;
                                modify2.ShowDialog();
                                modify2.RestoreState = false;

                                break;
                            }


                        // The order differs from AllAllow: DisAllowCustom runs inside the current
                        // transaction, which is then committed in finally and restarted.
                        case DalleTor.Global.FormExitCodes.AllDisAllow:
                            {

                                modify2.ExitCode = DalleTor.Global.FormExitCodes.OK;
                                try
                                {
                                    DisAllowCustom();
                                }
                                finally
                                {
                                    tr.Commit();
                                }

                                tr.Start();

                                modify2.RestoreState = true;
                                modify2.ShowDialog();
                                modify2.RestoreState = false;

                                break;
                            }


                        // Same commit, run, restart order as AllAllow, with
                        // ChangeGapDistanceConfig as the action.
                        case DalleTor.Global.FormExitCodes.AllChangeGap:
                            {

                                modify2.ExitCode = DalleTor.Global.FormExitCodes.OK;
                                tr.Commit();

                                try
                                {
                                    ChangeGapDistanceConfig();
                                }
                                finally
                                {
                                    tr.Start();
                                }

                                modify2.RestoreState = true;
                                modify2.ShowDialog();
                                modify2.RestoreState = false;

                                break;
                            }

                        // Any other exit code, including OK after a re-show, ends the inner loop.
                        default:
                            {
                                finished = true;
                                break;
                            }
                    }
                }

                // Skips the result check and goes back to build the form again.
                if (retry)
                {
                    continue;
                }

                // The command result follows the form's DialogResult; anything other than OK is
                // Cancelled, so StartProtected rolls back.
                if (modify2.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    return Result.Succeeded;
                }
                else
                    return Result.Cancelled;
            }
        }




        /// <summary>
        /// Opens the decompose walls configuration form with a width argument and reports
        /// Succeeded.
        /// </summary>
        private Autodesk.Revit.UI.Result ShowDecomposeWallsConfiguration()
        {
            DecomposeWallsConfiguration.ShowConfigurationForm(uiApp, Localization.GetString("commandDecomposeWallsConfiguration"), 600);
            return Result.Succeeded;
        }

        /// <summary>
        /// Returns Cancelled after the settings dialog, so StartProtected rolls back its
        /// transaction group.
        /// </summary>
        private Autodesk.Revit.UI.Result OpenSplitSettings()
        {
            SplitManager spliter = new SplitManager(new DocumentContainer(uiApp));
            spliter.OpenSplitSettings();
            return Result.Cancelled;
        }

        /// <summary>
        /// The settings window is shown modally and its close is driven by the view model's Close
        /// event. The method returns Cancelled whatever is chosen.
        /// </summary>
        private Autodesk.Revit.UI.Result OpenHorizontalSplitSettings()
        {
            var doc = new DocumentContainer(Core.uiApp);
            // The repository and the view model share this aggregator, as in
            // OpenInterlockSplitSettings.
            IEventAggregator eventAgregator = new EventAggregator();
            var repository = new HorizontalSplitSettingsBySpacingRepositoryProvider().Provide(eventAgregator);

            var settingsViewModel = new SplitBySpacingSettingViewModel(eventAgregator, doc, repository);

            var settingsWindow = new SplitBySpacingSettingsWindow(true);
            // The second argument of GetString is the text used when no localized value is found.
            settingsWindow.PanelSplitSpacingSizeLabel = Localization.GetString("labelPanelHeightSplitSpacing", "Panel Height/Split Spacing");
            settingsViewModel.Close += settingsWindow.CloseView;
            settingsWindow.DataContext = settingsViewModel;
            settingsWindow.Title = Localization.GetString("cHorizontalSplitSettings");
            settingsWindow.ShowDialog();

            return Result.Cancelled;
        }



        /// <summary>
        /// Displays the door split settings by door host form.
        /// </summary>
        private Autodesk.Revit.UI.Result OpenDoorSplitSettings()
        {     
            // Builds the same repository, window, label and title as OpenHorizontalSplitSettings
            // and also returns Cancelled.
            var doc = new DocumentContainer(Core.uiApp);
            IEventAggregator eventAgregator = new EventAggregator();
            var repository = new HorizontalSplitSettingsBySpacingRepositoryProvider().Provide(eventAgregator);

            var settingsViewModel = new SplitBySpacingSettingViewModel(eventAgregator, doc, repository);

            var settingsWindow = new SplitBySpacingSettingsWindow(true);
            settingsWindow.PanelSplitSpacingSizeLabel = Localization.GetString("labelPanelHeightSplitSpacing", "Panel Height/Split Spacing");
            settingsViewModel.Close += settingsWindow.CloseView;
            settingsWindow.DataContext = settingsViewModel;
            settingsWindow.Title = Localization.GetString("cHorizontalSplitSettings");
            settingsWindow.ShowDialog();

            return Result.Cancelled;
        }

        /// <summary>
        /// The starting point of smart walls addin.
        /// </summary>
        public void Start()
        {
            // Passes StartWithProtection to the licensing manager as the routine to launch.
            DalleTor.Revit.Extentions.Licencing.LicencingManager.LaunchProtectedTool(StartWithProtection);
        }

        /// <summary>
        /// NoInlining keeps this method a separate call frame, so the JIT does not merge it into
        /// Start.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartWithProtection()
        {
            object[] arguments = new object[0];
            Slps.Engine.Execution.Internal.ExecutionServices.ExecuteMethod((object)this, "FF3FDF4F04844071810E025284859BBF", "2A607ECA069544218C48A723634A6A2F", arguments, (System.Type[])null, (System.Type[])null);
        }

        /// <summary>
        /// Wraps the whole command in one try, so any unhandled exception rolls back the
        /// transaction group and is shown in the exception dialog.
        /// </summary>
        public void StartProtected()
        {
            // Sets the product brand before anything else, so the calls that follow run with that
            // brand already set.
            DalleTor.Utilities.AppDomainUtils.ConfigAppDomain.SetProductBrand((DalleTor.Wpf.Controls.Converters.ProductBrand.C56).ToString());

            try
            {
                DalleTor.Revit.FramingExtensions4D.GLOBAL_STATE.SMART_WALLS = true;

                // Installs the decompose-walls lookup for linked wall types, used later by
                // CommandRunner.ExplodeTransaction.
                DalleTor.Revit.Extentions.ExplodeWall.CommandRunner.GetLinkedWallType = DalleTor.Revit.FramingExtensions4D.ViewModels.SmartWalls.WallTypeToDecomoseWallsConfig.GetLinkedWallType;

                // Initially,  set a result of the external event as Autodesk.Revit.UI.Result.Failed
                Result = Autodesk.Revit.UI.Result.Failed;

                // An early return here leaves Result at Failed and opens no transaction group.
                if (DalleTor.Revit.Extentions.Utilities.GlobalErrorHandler.HaveGlobalErrors())
                {
                    return;
                }

                // The culture is reset first, then the language is set (en when none is
                // configured), then English decimal format, so numbers are parsed the same way in
                // every language.
                Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
                Ac.Mui.Localization.Language = DalleTor.Utilities.AppDomainUtils.ConfigAppDomain.GetDesiredLanguage("en");
                Ac.Mui.Utils.Culture.SetEnglishDecimalNumberFormat();

                // A failed licence check returns before the app domain is set up or any
                // transaction is opened, and Result stays Failed.
                if (!DalleTor.Revit.Extentions.Nlm.Nl.CheckLicence(CurrentPackage.Package, CurrentPackage.InstalledPackage, CurrentComponent.Component, CurrentComponentId.Id))
                {
                    return;
                }

                DalleTor.Utilities.AppDomainUtils.ConfigAppDomain.InitAppDomain(Ac.Mui.Localization.Language
                   , DalleTor.Revit.SmartWalls.Properties.Resources.ApplicationData_ProductC56
                   , DalleTor.Revit.SmartWalls.Properties.Resources.ApplicationData_SubProductC56
                   , cEHelp.GetHelpURL()
                   , CurrentComponent.Component.DisplayName
               );

                DalleTor.Utilities.AppDomainUtils.ConfigAppDomain.SetComponentName(CurrentComponent.Component.Definition.Name);

                Ac.Mui.Localization.DebugMode = false;
                // document and uiDocument are set here, after the checks, and must not be used by
                // commands before this point.
                document = uiApp.ActiveUIDocument.Document;
                uiDocument = uiApp.ActiveUIDocument;

                _allElements = new List<ElementInfoCS>();
                _selectedElements = new HashSet<ElementInfoCS>();

                // The group is started before any command runs, so every transaction opened by the
                // command is nested inside it.
                _transactionGroup = new TransactionGroup(document);
                _transactionGroup.Start(CurrentComponent.Component.DisplayName);

                // Must run before geometry work, since the split code relies on
                // LineUtils.ShortCurveTolerance.
                InitializeGlobalVariables(uiApp.Application);

                // Created but not started. Each case decides whether to start it; commands that
                // manage their own DocumentContainer transactions leave it unstarted.
                Transaction tr = new Transaction(uiApp.ActiveUIDocument.Document, CurrentComponent.Component.DisplayName);

                DalleTor.Revit.Extentions.Nlm.Nl.ResetTimer(CurrentPackage.Package);
                var wpfStylesHack = new DalleTor.Wpf.Extensions.WpfStylesHack();//it's here so that the compiler won't remove the reference
                var wpfStylesHack2 = new DalleTor.Wpf.Styles.WpfStylesHack();//it's here so that the compiler won't remove the reference


              

                // Deletes an existing log file of this name and starts a fresh log for this
                // command run.
                FileLogigng.InitLogger(DalleTor.Utilities.AppDomainUtils.ApplicationData.GetFileName("SmartWallsLog.txt", DalleTor.Utilities.AppDomainUtils.ApplicationData.FileExistsAction.Delete));

                // An action that matches no case leaves Result at Failed, so the group is rolled
                // back.
                switch (this.action)
              {
                  case "cDecomposeWallsLinkConfig":
                      {
                          // The transaction stays open while the WPF config dialog edits the
                          // model. It is committed on true and rolled back otherwise.
                          tr.Start();

                          var wallTypeConfig = new WallTypeToDecomoseWallsConfig(uiApp.ActiveUIDocument.Document, typeof(WallType));

                          var walls = DalleTor.ElementUtils.SelectionUtils.GetElementsFromSelection(uiApp.ActiveUIDocument);

                          HostObjectAttrbutesAndLayerInfo match = null;

                          // A config match is looked up only when exactly one element is selected
                          // and it is a Wall; otherwise the dialog opens with a null match.
                          if (walls.Count == 1)
                          {
                              if(walls[0] is Wall)
                              {
                                  match = wallTypeConfig.FindInConfig((walls[0] as Wall).WallType);
                              }

                             
                          }
                             


                     Revit.FramingUI.Forms.Config config = new Revit.FramingUI.Forms.Config(
                    uiApp.ActiveUIDocument.Document,
                              wallTypeConfig,
                              match
                              );
                          config.SetTitle(Localization.GetString("cDecomposeWallsLinkConfig"));
                          config.Width = 1110;
                         


                          // A WPF ShowDialog returns bool?, so only an explicit true commits;
                          // false or null rolls back.
                          if (config.ShowDialog() == true)
                          {

                              tr.Commit();
                              Result = Autodesk.Revit.UI.Result.Succeeded;
                          }
                          else
                          {
                              tr.RollBack();
                          }

                          break;
                      }

                  // ModifyElements needs the transaction started here, because its AllAllow and
                  // AllChangeGap branches commit and restart it.
                  case "commandModifyElements": // Smart Wall Config
                      {
                          tr.Start(Localization.GetString(action));


                          // The sort-filter controller is attached to the multi-configuration
                          // controller before it goes to ModifyElements.
                          var controllerMC = new DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers.MultiConfigurationController2("BID_MEMC02");
                          var filterControllerForMC = new DalleTor.Revit.Extentions.Common.Controls.Modify2.Controllers.SortFilterController2("BID_MEMC02\\_SFS");

                          controllerMC.SortFilterController = filterControllerForMC;

                          this.Result = ModifyElements(tr, controllerMC);
                          break;
                      }

                  case "commandDecomposeWallsConfiguration":
                      {
                          tr.Start(Localization.GetString(action));
                          this.Result = ShowDecomposeWallsConfiguration();
                          break;
                      }

                  case "commandDecomoseWalls":
                      {
                          tr.Start(Localization.GetString(action));
                          Result = DecomposeWallsTransaction();
                          break;
                      }

                  case "commandGapByTypeConfiguration":
                      {
                          tr.Start(Localization.GetString(action));
                          this.Result = GapConfig(uiApp);
                          break;
                      }


                  // No transaction is started, so the later GetStatus checks find it not started
                  // and leave it alone.
                  case "commandConfiguration":
                      {
                          this.Result = ShowConfiguration();
                          break;
                      }

                  case "commandCustomDisAllow":
                      {
                          tr.Start(Localization.GetString(action));
                          this.Result = DisAllowCustomTypeConfig();
                          break;
                      }

                  // AllowCustom runs without tr being started.
                  case "commandCustomAllow":
                      {
                          this.Result = AllowCustom();
                          break;
                      }

                 

                  case "commandOnClickShorten":
                      {
                          this.Result = ClickJoinShorten();
                          break;
                      }


                  case "commandOnClickLengthen":
                      {
                          this.Result = ClickJoinLengthen();
                          break;
                      }

                  case "commandOnClickReverse":
                      {
                          this.Result = ClickJoinsReverse();
                          break;
                      }

                  case "commandChangeGapToDefault":
                      {
                          this.Result = ChangeGapDistanceTYPEConfig();
                          break;
                      }

                  // The four grid and reference-plane actions differ only in the allGrids flag and
                  // the SplitBy value passed.
                  case "cSplitWallsBySelectedGrids":
                      {
                          this.Result = SplitSelectedWallsByGridsNew(false, SplitBy.ExistingReferencePlanesByCategory);
                          break;
                      }

                  case "cSplitWallsByAllGrids":
                      {
                          this.Result = SplitSelectedWallsByGridsNew(true, SplitBy.ExistingReferencePlanesByCategory);
                          break;
                      }
                  case "cSplitWallsBySelectedReferencePlanes":
                      {
                          this.Result = SplitSelectedWallsByGridsNew(false, SplitBy.ExistingReferencePlanes);
                          break;
                      }

                  case "cSplitWallsByAllReferencePlanes":
                      {
                          this.Result = SplitSelectedWallsByGridsNew(true, SplitBy.ExistingReferencePlanes);
                          break;
                      }

                  case "cSplitWallsByCoreFace":
                      {
                          this.Result = SplitWallsByCoreFaceNew();
                          break;
                      }
                  case "cSplitWallsByCoreCenter":
                      {
                          this.Result = SplitWallsByCoreCenterNew();
                          break;
                      }
                  // The transaction is started here and passed in; the method's result then
                  // decides commit or rollback after the switch.
                  case "cInsertGravityPoints":
                      {
                          tr.Start(Localization.GetString(action));
                          this.Result = InsertGravityPoints(tr);
                          break;
                      }
                  case "cInsertOneGravityPoint":
                      {
                          tr.Start(Localization.GetString(action));
                          this.Result = InsertOneGravityPoint(tr);
                          break;
                      }

                  case "cOpenSplitSettings":
                      {
                          this.Result = OpenSplitSettings();
                          break;
                      }

                    case "cSplitWallsFromPickedEnd":
                      {
                          this.Result = SplitWallsFromPickedEndNew();
                          break;
                      }
                  // The spacing actions from here on all go through SplitWallsBySpacingNewForAll
                  // and differ only in the SpacingType passed.
                  case "cSplitWallsInHalf":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.Half);
                          break;
                      }

                  case "cSplitWallsByMaximalSpacing":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.AsMuchAsPossible);
                          break;
                      }

                  case "cSplitWallsFromStart":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.FromStart);
                          break;
                      }

                  case "cSplitWallsFromEnd":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.FromEnd);
                          break;
                      }

                  case "cSplitWallsFromBoth":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.FromBoth);
                          break;
                      }

                  case "cSplitWallsByMiddle":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.WallMiddle);
                          break;
                      }

                  case "cSplitWallsInMiddle":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.WallMiddleAtIntervals);
                          break;
                      }

                  case "cSplitWallsByOpenings":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.OpeningEdges);
                          break;
                      }

                  case "cSplitWallsByOpeningsMiddle":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.OpeningsMiddle);
                          break;
                      }

                  case "cSplitWallsInMiddleBetweenOpeningEdges":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.WallMiddleAtIntervalsBetweenFeatureEdges);
                          break;
                      }

                  case "cSplitWallsInMiddleBetweenOpeningEdgesAndOpeningsMiddle":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.WallMiddleAtIntervalsBetweenOpeningEdgesAndOpeningsMiddle);
                          break;
                      }
                  case "cJoinWalls":
                      {
                          // Reset before the first round so a Succeeded left from an earlier run
                          // cannot leak into this one.
                          JoinSesionResult = Autodesk.Revit.UI.Result.Cancelled;                         
                          this.Result = JoinWalls();
                          break;
                      }

                  // The menu is shown and the command finishes with Succeeded, so the empty group
                  // is assimilated.
                  case "cShowModelessMenu":
                      {                        
                          this.Result = ShowModelessMenu();
                          break;
                      }

                  case "cInterlockSplitMenu":
                      {
                          this.Result = ShowInterlockSplitModelessMenu();
                          break;
                      }

                    case "cSplitWallsByNumber":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.ByNumberOfSplits);
                          break;
                      }

                  // Boundary is the spacing type that makes SplitWallsBySpacingNewForAll use the
                  // top-boundary provider.
                  case "cSplitWallsByBoundary":
                      {
                          this.Result = SplitWallsBySpacingNewForAll(SpacingType.Boundary);
                          break;
                      }

                  case "cHorizontalSplitSettings":
                      {                     
                          this.Result = OpenHorizontalSplitSettings();
                          break;
                      }

                  // The three horizontal actions go through SplitWallsHorizontally with
                  // Horizontally, Levels or ReferenceLevels.
                  case "cSplitHorizontally":
                      {
                          this.Result = SplitWallsHorizontally(SpacingType.Horizontally);
                          break;
                      }

                  case "cSplitWallsByLevel":
                      {
                          this.Result = SplitWallsHorizontally(SpacingType.Levels);
                          break;
                      }

                  case "cSplitWallsByReferencePlaneHorizontal":
                      {
                          this.Result = SplitWallsHorizontally(SpacingType.ReferenceLevels);
                          break;
                      }

                  // Opens the same settings window as cHorizontalSplitSettings.
                  case "cDoorSplitSettings":
                      {                     
                          this.Result = OpenDoorSplitSettings();
                          break;
                      }

                  case "cSplitWallAroundDoorOpening":
                      {
                          this.Result = SplitWallAroundDoorOpening();
                          break;
                      }

                  case "cOpenInterlockSplitSettings":
                      {
                          this.Result = OpenInterlockSplitSettings();
                          break;
                      }

                  case "cSplitByInterlockingSettings":
                      {                       
                          this.Result = SplitByInterlockingSettings();
                          break;
                      }

                  case "cUpdateInterlockSplit":
                      {
                          this.Result = UpdateInterlockSplit(InterlockUpdateType.Update);
                          break;
                      }

                  case "cModifyInterlockSplit":
                      {
                          this.Result = UpdateInterlockSplit(InterlockUpdateType.Modify);
                          break;
                      }
                   // The three interlock update actions share UpdateInterlockSplit and differ only
                   // in the InterlockUpdateType passed.
                   case "cChangeOrderOfInterlockSplit":                     
                       {                          
                           this.Result = UpdateInterlockSplit(InterlockUpdateType.ChangePosition);
                           break;
                       }
              }

              //assimilate transaction group to undo in one step (only if result is succeeded)
                if (Result == Autodesk.Revit.UI.Result.Succeeded)
                {
                    // Names the undo step after the localized action, replacing the component
                    // display name used when the group started.
                    _transactionGroup.SetName(Localization.GetString(action));

                    try
                    {
                        // Only a transaction that is still started is committed; cases that never
                        // started tr, or that committed it, are skipped. A failing commit is
                        // swallowed so Assimilate still runs.
                        if (tr.GetStatus() == Autodesk.Revit.DB.TransactionStatus.Started)
                        {
                            tr.Commit();
                        }
                    }
                    catch
                    {
                    }

                    // Merges every transaction committed inside the group into one undo entry.
                    _transactionGroup.Assimilate();
                }
                else
                {
                    // For any result other than Succeeded, the open transaction is rolled back
                    // before its group, in reverse order of opening.
                    try
                    {
                        if (tr.GetStatus() == Autodesk.Revit.DB.TransactionStatus.Started)
                        {
                            tr.RollBack();
                        }
                    }
                    catch
                    {
                    }

                    // Undoes everything committed inside the group during this command, including
                    // transactions opened by DocumentContainer.
                    _transactionGroup.RollBack();
                }

            }
            catch (Exception exc)
            {          
                // Hides the progress bar before the modal exception dialog opens.
                DalleTor.ProgressBar.Progress.Hide();
                // A failing rollback is swallowed so the original exception is still shown.
                try { _transactionGroup.RollBack(); }
                catch (Exception) { }

                Ac.Gui.Forms.ExceptionHandler.Show(exc);
            }

            // Reached after normal completion or a caught exception. The early returns for global
            // errors and a failed licence check leave the method before this.
            DalleTor.ProgressBar.Progress.Hide();
        }


        /// <summary>
        /// Copies the application's ShortCurveTolerance into the static LineUtils, so geometry
        /// checks use Revit's own threshold for curves that are too short.
        /// </summary>
        private void InitializeGlobalVariables(Autodesk.Revit.ApplicationServices.Application app)
        {
            DalleTor.Geometry.LineUtils.ShortCurveTolerance = app.ShortCurveTolerance;
        }

        #region Failures handling

        /// <summary>
        /// Deletes or resolves the warnings raised by the transaction of the current action.
        /// </summary>
        private void OnFailuresProcessing(object sender, FailuresProcessingEventArgs e)

        {
            // Reads every failure message raised by the transaction being processed, along with
            // that transaction's name.
            FailuresAccessor failuresAccessor = e.GetFailuresAccessor();
            String transactionName = failuresAccessor.GetTransactionName();

            
            IList<FailureMessageAccessor> failures = failuresAccessor.GetFailureMessages();
            // With no failures, Revit continues the transaction normally.
            if (failures.Count == 0)
            {
                e.SetProcessingResult(Autodesk.Revit.DB.FailureProcessingResult.Continue);
                return;
            }

            // Failures are handled only for a transaction named exactly as the raw action key; any
            // other transaction continues untouched.
            if (transactionName.Equals(action))
            {
                foreach (FailureMessageAccessor f in failures)
                {
                    FailureDefinitionId failId = f.GetFailureDefinitionId();
                    // Each message is first deleted as a warning. If DeleteWarning throws, for
                    // example on an error rather than a warning, ResolveFailure is tried on it
                    // instead.
                    try
                    {
                        failuresAccessor.DeleteWarning(f);
                    }
                    catch //if warning not be deleted, try to resolve it
                    {
                        failuresAccessor.ResolveFailure(f);
                    }
                }

                // After the messages are cleared, the transaction is rolled back instead of
                // committed.
                e.SetProcessingResult(FailureProcessingResult.ProceedWithRollBack);
                return;
            }

            // Failures from other transactions are left for Revit's normal processing.
            e.SetProcessingResult(FailureProcessingResult.Continue);
        }
        #endregion
    }
}
