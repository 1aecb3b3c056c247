/*
 * Wraps one wall type as a selectable row. A real change of IsSelected publishes the row through
 * the shared event aggregator, so listeners learn which row changed. A change of
 * IsAllowedForSelection only notifies bindings.
 */
using Ac.Revit.Framing4D.UI.ViewModels;
using DalleTor.Wpf.Extensions.Base;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T.VM
{
    /// <summary>
    /// A wall type that T-connection settings may be selected for; a change of its selection is
    /// published.
    /// </summary>
    public class SelectedWallTypeItemVm : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _isSelected;
        private bool _isAllowedForSelection = true;

        public SelectedWallTypeItemVm(HostObjAttributesInfoExtended item, bool isSelected, IEventAggregator eventAggregator)
        {
            Item = item;
            // The initial state goes straight to the field, so building a row publishes no event.
            _isSelected = isSelected;
            _eventAggregator = eventAggregator;
        }

        public HostObjAttributesInfoExtended Item { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // SetProperty returns false when the value is unchanged, so setting the same value
                // again publishes nothing.
                if (SetProperty(ref _isSelected, value))
                {
                    _eventAggregator.GetEvent<SelectedWallTypeItemIsSelectedChangedEvent>().Publish(this);
                }
            }
        }

        public bool IsAllowedForSelection
        {
            get => _isAllowedForSelection;
            set => SetProperty(ref _isAllowedForSelection, value);
        }
    }

    public class SelectedWallTypeItemIsSelectedChangedEvent : PubSubEvent<SelectedWallTypeItemVm>
    {
    }
}
