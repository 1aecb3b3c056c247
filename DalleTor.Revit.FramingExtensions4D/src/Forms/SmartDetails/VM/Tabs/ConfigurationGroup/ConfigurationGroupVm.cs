/*
 * Keeps a configuration's group list in step with a checklist of the repository's groups. Each
 * list item carries its group and a change handler that rewrites the configuration's list. The add
 * command saves the group to the repository before it shows and assigns it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using DalleTor.Common.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs.ConfigurationGroup
{
    /// <summary>
    /// The user's groups, each checked when the configuration belongs to it; checking or
    /// unchecking one adds it to or removes it from the configuration. A new group is saved in
    /// the repository and checked.
    /// </summary>
    public class ConfigurationGroupVm
    {
        private readonly ConfigurationGroups _configurationGroups;
        private readonly ConfigurationsGroupRepository _repository;

        public ConfigurationGroupVm(ConfigurationGroups configurationGroups, ConfigurationsGroupRepository repository)
        {
            _configurationGroups = configurationGroups;
            _repository = repository;
            Groups = new ObservableCollection<DisplayModel<ConfigurationGroupItem>>();
            foreach (var group in repository.GetAll())
            {
                // Contains relies on the groups' equality; a stored group that the repository does
                // not list gets no item and stays in the configuration's list untouched.
                AddItem(group, configurationGroups.Groups.Contains(group));
            }

            AddGroupCommand = new RelayCommand(parameter =>
            {
                if (!string.IsNullOrWhiteSpace(NewGroupName))
                {
                    // The repository writes the new group to its file at once, before the
                    // configuration holds it.
                    var group = _repository.Add(NewGroupName);
                    AddItem(group, true);
                    // Added here because AddItem sets IsSelected before it attaches the handler,
                    // so no change event adds it.
                    _configurationGroups.Groups.Add(group);
                }
            });
        }

        public ObservableCollection<DisplayModel<ConfigurationGroupItem>> Groups { get; }

        public string NewGroupName { get; set; }

        public ICommand AddGroupCommand { get; }

        private void AddItem(ConfigurationGroupItem group, bool isSelected)
        {
            var item = new DisplayModel<ConfigurationGroupItem>(group.Id, group.Name, group) { IsSelected = isSelected };
            // Attached after IsSelected is set, so the initial state does not rewrite the
            // configuration's list.
            item.PropertyChanged += OnItemChanged;
            Groups.Add(item);
        }

        private void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = (DisplayModel<ConfigurationGroupItem>)sender;
            // Any property change lands here, and removing every equal entry first keeps the group
            // listed at most once; a group listed twice and still checked ends up listed once.
            _configurationGroups.Groups.RemoveAll(x => x.Equals(item.Value));
            if (item.IsSelected)
            {
                _configurationGroups.Groups.Add(item.Value);
            }
        }
    }
}
