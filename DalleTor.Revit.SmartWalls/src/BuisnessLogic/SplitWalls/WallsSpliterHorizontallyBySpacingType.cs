/*
 * Splits each given wall into horizontal pieces at heights it works out for that wall. SplitWalls
 * reads the panel size and gap from the stored horizontal settings and the minimal end distance
 * from the split settings. For any spacing type other than Horizontally, it first asks the user
 * for datum planes through ChoosePlanes, which alternates between the dialog and picking in the
 * model. Each wall's heights go through WallPieces.Order and then WallPieces.Check. Only walls
 * that pass are cut; the rest are listed with their reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanes;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers.DatumPlanesByElements;
using DalleTor.Revit.SmartWalls.Classes;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.Revit.SmartWalls.UI.ViewModels;
using DalleTor.Revit.SmartWalls.UI.Views;
using DalleTor.SplitExtentions.Enums;
using DalleTor.SplitExtentions.Settings;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
    /// <summary>
    /// Splits walls at heights: every panel size of the first stored horizontal split settings
    /// (SpacingType.Horizontally), or at the levels or horizontal reference planes the user
    /// chooses, each with its offset. The gap between the pieces is that of the horizontal
    /// settings; the minimal distance from the bottom and the top that of the split settings.
    /// </summary>
    public class WallsSpliterHorizontallyBySpacingType
    {
        private readonly DocumentContainer _docH;

        public WallsSpliterHorizontallyBySpacingType(DocumentContainer docH)
        {
            _docH = docH;
            // The default shows the WPF dialog; the public setter lets another function answer
            // ChoosePlanes instead.
            ShowPlanesSelection = ShowPlanesSelectionView;
        }

        /// <summary>
        /// Shows the choice of the planes; true when the user confirmed it or asked to pick in the model.
        /// </summary>
        public Func<HorizontalPlanesSelectionViewModel, bool> ShowPlanesSelection { get; set; }

        public SplitResult SplitWalls(List<Wall> walls, SpacingType spacingType)
        {
            var repository = new HorizontalSplitSettingsBySpacingRepositoryProvider();
            SplitBySpacingSettings spacing = repository.GetCurrentConfiguration();
            double minimalDistance = SplitSettings.Load().MinimalDistanceFromEnd;

            List<HorizontalSplitDatumPlane> planes = null;
            // Horizontally needs no planes and cuts by panel size alone; every other spacing type
            // cuts at the planes the user chooses.
            if (spacingType != SpacingType.Horizontally)
            {
                planes = ChoosePlanes(new HorizontalDatumPlanesByElementsProvider(spacingType));
                // Null means the user closed the choice without confirming; no wall is touched and
                // the whole call returns Cancelled.
                if (planes == null)
                    return new SplitResult { Result = Autodesk.Revit.UI.Result.Cancelled };
            }

            // Result is set to Succeeded only once a wall is split, so if every wall fails the
            // check it keeps SplitResult's initial value.
            var result = new SplitResult();
            foreach (Wall wall in walls)
            {
                var info = new WallInfo(wall);
                double height = info.Height;
                // Panel cuts are multiples of the panel size measured from the wall base, and none
                // lies above height minus the minimal distance. For example, height 10, minimal
                // distance 1 and panel 3 give floor(9/3) = 3 cuts, at 3, 6 and 9. Math.Max keeps
                // the count at zero for a wall lower than the minimal distance. Plane elevations
                // are made relative to the wall base, and only those strictly inside the wall are
                // kept.
                IEnumerable<double> heights = planes == null
                    ? Enumerable.Range(1, (int)Math.Max(0, Math.Floor((height - minimalDistance) / spacing.PanelSize))).Select(i => i * spacing.PanelSize)
                    : planes.Select(p => p.SplitElevation - info.BaseElevation).Where(h => h > 1e-6 && h < height - 1e-6);
                // The check and the cut both use the ordered, gap-aware list, not the raw heights.
                List<double> cuts = WallPieces.Order(heights, spacing.Gap);
                // A wall that fails is reported with its reason and left whole, while the loop
                // goes on to the next wall.
                SplitResultEnum check = WallPieces.Check(cuts, height, minimalDistance);
                if (check != SplitResultEnum.Success)
                {
                    result.InvalidWalls.Add(Tuple.Create((Element)wall, check));
                    continue;
                }

                WallPieces.SplitAtHeights(_docH, info, cuts, spacing.Gap);
                result.Result = Autodesk.Revit.UI.Result.Succeeded;
            }

            return result;
        }

        /// <summary>
        /// The planes checked in the dialog; picking in the model checks the picked ones and shows
        /// the dialog again. Null when cancelled.
        /// </summary>
        private List<HorizontalSplitDatumPlane> ChoosePlanes(HorizontalDatumPlanesByElementsProvider provider)
        {
            // The view model list is built once, so checks made in one round of the dialog carry
            // over to the next.
            List<HorizontalPlaneViewModel> items = provider.Provide(_docH.Doc).Select(p => new HorizontalPlaneViewModel(p)).ToList();
            var viewModel = new HorizontalPlanesSelectionViewModel(_docH, new List<BuiltInCategory> { provider.Category }, items);
            while (true)
            {
                // Reset before every showing, so a PromtElementSelect left from the previous round
                // does not start another pick.
                viewModel.VmResult = ViewModelResult.None;
                if (!ShowPlanesSelection(viewModel))
                    return null;
                // Any confirmation other than a request to pick returns the checked planes; this
                // list may be empty but is not null.
                if (viewModel.VmResult != ViewModelResult.PromtElementSelect)
                    return viewModel.AvailableItems.Where(i => i.IsSelected).Select(i => i.Value).ToList();

                // Escaping the pick throws OperationCanceledException, which is swallowed, so the
                // dialog shows again with its checks unchanged.
                try
                {
                    var picked = _docH.ActiveUiDocument.Selection.PickObjects(ObjectType.Element, new DatumFilter(provider),
                        Localization.GetString("messageSelectHorizontalPlanes")).Select(r => r.ElementId).ToList();
                    // A pick replaces the whole check state: items matched by element id are
                    // checked, and all others are unchecked.
                    foreach (HorizontalPlaneViewModel item in viewModel.AvailableItems)
                        item.IsSelected = picked.Contains(item.Value.E.E.Id);
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                }
            }
        }

        private bool ShowPlanesSelectionView(HorizontalPlanesSelectionViewModel viewModel)
        {
            var view = new HorizontalPlanesSelectionView();
            viewModel.Close += view.CloseView;
            view.DataContext = viewModel;
            view.Title = Localization.GetString("cSplitHorizontally");
            // ShowDialog returns a nullable bool; only an explicit true counts, and closing the
            // window counts as cancelling.
            return view.ShowDialog() == true;
        }

        /// <summary>
        /// Limits picking in the model to elements the provider Fits, so only planes of the chosen
        /// kind can be picked.
        /// </summary>
        private class DatumFilter : ISelectionFilter
        {
            private readonly HorizontalDatumPlanesByElementsProvider _provider;

            public DatumFilter(HorizontalDatumPlanesByElementsProvider provider)
            {
                _provider = provider;
            }

            public bool AllowElement(Element elem)
            {
                return _provider.Fits(elem);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                // Every reference of an allowed element is accepted; the filtering happens in
                // AllowElement alone.
                return true;
            }
        }
    }
}
