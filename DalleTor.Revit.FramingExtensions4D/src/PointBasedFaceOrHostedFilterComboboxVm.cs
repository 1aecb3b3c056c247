/*
 * Presents a three-choice combobox that selects whether face-based elements, hosted elements or
 * both pass a filter, and stores the choice directly in a FilterElementsConfiguration. The
 * constructor fills AvailableItems once. CurrentItem reads and writes the model's
 * FaceOrHostBasedFilter, so the view model keeps no selection of its own. Visibility starts
 * Collapsed and changes only through SetVisibility.
 */
using DalleTor.CommonControls.UI.DisplayModel;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using System.Windows;

public class PointBasedFaceOrHostedFilterComboboxVm : ComboBoxVm<PointFaceOrHostBasedFilter>
{
    private readonly FilterElementsConfiguration _model;

    public Visibility IsVisible
    {
        get => _isVisible;
        private set => SetProperty(ref _isVisible, value);
    }
    private Visibility _isVisible = Visibility.Collapsed;

    public PointBasedFaceOrHostedFilterComboboxVm(FilterElementsConfiguration model)
    {
        _model = model;
        Init();
    }

    /// <summary>
    /// Keeps the choice in a configuration of its own.
    /// </summary>
    public PointBasedFaceOrHostedFilterComboboxVm() : this(new FilterElementsConfiguration())
    {
    }

    /// <summary>
    /// Items are added in the order all, only face based, only hosted. Each key is the enum member
    /// name, and each caption is looked up from localization once, here.
    /// </summary>
    private void Init()
    {
        AvailableItems = new System.Collections.ObjectModel.ObservableCollection<DalleTor.Common.Model.DisplayModel<PointFaceOrHostBasedFilter>>();
        AvailableItems.Add(new DalleTor.Common.Model.DisplayModel<PointFaceOrHostBasedFilter>
            (PointFaceOrHostBasedFilter.Both.ToString(),
            Ac.Mui
            .Localization.GetString("globalCaptionAll"),
            PointFaceOrHostBasedFilter.Both));

        AvailableItems.Add(new DalleTor.Common.Model.DisplayModel<PointFaceOrHostBasedFilter>
            (PointFaceOrHostBasedFilter.Face.ToString(),
            Ac.Mui
            .Localization.GetString("globalCaptionOnlyFaceBased"),
            PointFaceOrHostBasedFilter.Face));

        AvailableItems.Add(new DalleTor.Common.Model.DisplayModel<PointFaceOrHostBasedFilter>
            (PointFaceOrHostBasedFilter.Host.ToString(),
            Ac.Mui
            .Localization.GetString("globalCaptionOnlyHosted"),
            PointFaceOrHostBasedFilter.Host));
    }

    ///<inheritdoc/>
    public override PointFaceOrHostBasedFilter CurrentItem
    {
        get
        {
            return _model.FaceOrHostBasedFilter;
        }
        // The model is written before the change is raised, so a binding that rereads CurrentItem
        // sees the stored value. The value is not checked against AvailableItems.
        set
        {
            _model.FaceOrHostBasedFilter = value;
            OnPropertyChanged(nameof(CurrentItem));
        }
    }

    /// <summary>
    /// This is the only way to change IsVisible from outside, because its setter is private.
    /// </summary>
    public void SetVisibility(Visibility visibility)
    {
        IsVisible = visibility;
    }
}
