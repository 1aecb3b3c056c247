/*
 * Tests RepositoryManager's handling of named configurations. The manager is given a loader, a
 * saver and a default factory; here they go through the string field _storedXml, so a second
 * manager built by NewManager loads what the first saved. The test plays the settings view model
 * over the event aggregator: it keeps the configuration published as current and answers each
 * save, save-as and rename request with it. It then saves a copy, edits and saves it, renames it,
 * checks that a UI error blocks saving, and reloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Events;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using Prism.Events;
using Xunit;

namespace DalleTor.Tests.DalleTorCommon
{
    public class TestConfiguration : IRepositoryConfiguration
    {
        public Guid GUID { get; set; }
        public string Name { get; set; }
        public double Gap { get; set; }
    }

    public class RepositoryManagerTests
    {
        /// <summary>
        /// Holds the last saved list as XML.
        /// </summary>
        private string _storedXml;
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<TestConfiguration>));

        private RepositoryManager<TestConfiguration> NewManager(IEventAggregator eventAggregator)
        {
            // The loader returns null while nothing is saved; the default is named Default with a
            // gap of 1.
            return new RepositoryManager<TestConfiguration>(eventAggregator,
                () => _storedXml == null ? null : (List<TestConfiguration>)_serializer.Deserialize(new StringReader(_storedXml)),
                list =>
                {
                    var writer = new StringWriter();
                    _serializer.Serialize(writer, list);
                    _storedXml = writer.ToString();
                },
                () => new TestConfiguration { Name = "Default", Gap = 1 });
        }

        [Fact]
        public async Task EditedConfigurationIsSavedAsSavedRenamedAndLoadedAgain()
        {
            var eventAggregator = new EventAggregator();
            var manager = NewManager(eventAggregator);

            // Does the settings view model's part: binds what the manager makes current and
            // answers the manager's requests with it.
            TestConfiguration bound = null;
            eventAggregator.GetEvent<RepositoryChangedEvent<TestConfiguration>>().Subscribe(config => bound = config);
            eventAggregator.GetEvent<RepositorySaveInvokedEvent>().Subscribe(() => eventAggregator.GetEvent<RepositorySaveEvent<TestConfiguration>>().Publish(bound));
            eventAggregator.GetEvent<RepositorySaveAsInvokedEvent>().Subscribe(() => eventAggregator.GetEvent<RepositorySaveAsEvent<TestConfiguration>>().Publish(bound));
            eventAggregator.GetEvent<RepositoryRenameInvokedEvent>().Subscribe(() => eventAggregator.GetEvent<RepositoryRenameEvent<TestConfiguration>>().Publish(bound));

            await manager.Init();
            // Right after Init the current item is the default, marked by the non-savable GUID, so
            // Save is disabled.
            Assert.Equal(RepositoryManager<TestConfiguration>.NonSavableConfigurationGuid, bound.GUID);
            Assert.False(manager.SaveCommand.CanExecute(null));

            bound.Gap = 2;
            manager.ConfigurationName = "Wide";
            manager.SaveAsCommand.Execute(null);
            // Save-as gives the bound configuration a new GUID and the name set above; the default
            // stays listed beside it.
            Guid wideGuid = bound.GUID;
            Assert.NotEqual(RepositoryManager<TestConfiguration>.NonSavableConfigurationGuid, wideGuid);
            Assert.Equal(new[] { "Default:1", "Wide:2" }, manager.Configurations.Select(i => i.Item.Name + ":" + i.Item.Gap));

            bound.Gap = 3;
            manager.SaveCommand.Execute(null);
            manager.ConfigurationName = "Wider";
            manager.RenameCommand.Execute(null);

            // Any listed UI error disables Save.
            manager.UiErrors.Add("Gap is not a number");
            Assert.False(manager.SaveCommand.CanExecute(null));

            var reloaded = NewManager(new EventAggregator());
            await reloaded.Init();
            Assert.Equal(new[] { "Default:1", "Wider:3" }, reloaded.Configurations.Select(i => i.Item.Name + ":" + i.Item.Gap));
            // The reloaded manager makes the renamed configuration current again, matched by GUID.
            Assert.Equal(wideGuid, reloaded.CurrentConfig.Item.GUID);
        }
    }
}
