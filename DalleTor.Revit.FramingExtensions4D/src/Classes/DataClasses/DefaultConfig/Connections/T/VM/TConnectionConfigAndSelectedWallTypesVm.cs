/*
 * Pairs one T-connection setting with a row for every wall type the repository returns. A row is
 * marked selected when its Guid is in the setting's saved list, and all rows share one event
 * aggregator.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using DalleTor.Repository.Repositories.Interfaces;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Connections.T.VM
{
    /// <summary>
    /// T-connection settings and the wall types of the document, each marked when the settings
    /// are selected for it.
    /// </summary>
    public class TConnectionConfigAndSelectedWallTypesVm
    {
        public TConnectionConfigAndSelectedWallTypesVm(TConnectionConfigByWallType model,
            IGetRepositoryWithMaybe<HostObjAttributesInfoExtended> availableItemsRepository, IEventAggregator eventAggregator)
        {
            Model = model;
            // Saved guids that match no wall type in the repository get no row. The repository is
            // read only here, so later changes to it do not reach these rows.
            SelectedTypes = new SelectedWallTypesVm(new ObservableCollection<SelectedWallTypeItemVm>(availableItemsRepository.Get()
                .Select(x => new SelectedWallTypeItemVm(x, model.SelectedTypes.SelectedItems.Contains(x.Guid), eventAggregator))));
        }

        public TConnectionConfigByWallType Model { get; }

        public SelectedWallTypesVm SelectedTypes { get; }
    }

    public class SelectedWallTypesVm
    {
        public SelectedWallTypesVm(ObservableCollection<SelectedWallTypeItemVm> items)
        {
            Items = items;
        }

        public ObservableCollection<SelectedWallTypeItemVm> Items { get; }
    }
}
