/*
 * Drives the framing dimensioning view models with small in-memory repositories. The cases are
 * configuration selection, a dimension rule's OK and Cancel, binding of the total dimension
 * settings, and the category-driven parameter filters. Store, Types and ByCategory supply the
 * lists the view models read and record what they save. Each test can therefore check both the
 * view model and the objects handed to it.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Common.Filtering.Interfaces;
using DalleTor.Common.Model;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using Prism.Events;
using Xunit;

namespace DalleTor.Tests.FramingDimensioning
{
    public class DimensioningConfigurationTests
    {
        /// <summary>What the dimensioning view models are handed: saved items, a current one, and what was saved.</summary>
        private class Store<T> : IGetRepositoryWithMaybe<T>, IProvider<T>, ISaveRepository<T>
        {
            /// <summary>
            /// Items feed Get, Current feeds Provide, and each Save appends to Saved, so a test can
            /// count the saves.
            /// </summary>
            public List<T> Items = new List<T>();
            public T Current;
            public List<T> Saved = new List<T>();

            public List<T> Get()
            {
                // Get returns a copy, so nothing the view model does to the list it gets can
                // change Items.
                return Items.ToList();
            }

            public T Provide()
            {
                return Current;
            }

            public void Save(T item)
            {
                Saved.Add(item);
            }
        }

        private class Types : IDimensionTypesRepository
        {
            /// <summary>
            /// Two types with ids 1 and 2; the view models fall back to the first.
            /// </summary>
            public DisplayModel[] Items = { new DisplayModel("1", "Linear"), new DisplayModel("2", "Aligned") };

            public IEnumerable<DisplayModel> Get()
            {
                return Items;
            }
        }

        private class ByCategory<T> : Dictionary<long, T[]>, IRepositoryGetByIdGetForCategory<T>
        {
            public IEnumerable<T> GetForCatagory(long categoryId)
            {
                // A category with no entry yields an empty array instead of failing.
                return TryGetValue(categoryId, out T[] items) ? items : new T[0];
            }
        }

        private class ParameterFilter : IFilterBy<Element, Parameter, object>
        {
            public string Guid { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void ConfigurationSelection_ListsTheSavedNamesWithTheLastUsedChosen()
        {
            var saved = new Store<string> { Items = { "Beams", "Columns" } };
            var lastUsed = new Store<string> { Current = "Columns" };

            var vm = new ConfigurationSelectionMainViewModel(saved, null, lastUsed);
            // With nothing saved, the list falls back to a single "Default Configuration", and
            // that entry is chosen even though the last used name is Columns.
            var none = new ConfigurationSelectionMainViewModel(new Store<string>(), null, lastUsed);
            bool? closedWith = null;
            vm.Close += result => closedWith = result;
            // OK raises Close with true.
            vm.OkCommand.Execute(null);

            Assert.Equal(new[] { "Beams", "Columns" }, vm.Configurations);
            Assert.Equal("Columns", vm.SelectedConfiguration);
            Assert.Equal(new[] { "Default Configuration" }, none.Configurations);
            Assert.Equal("Default Configuration", none.SelectedConfiguration);
            Assert.True(closedWith);
        }

        [Fact]
        public void DimensionRule_OkOnlyWhileValid_SavesOnOk_AndCancelRejectsTheEdits()
        {
            var types = new Types();
            // Id 9 is in neither types list, so Load replaces it with the first type, Linear.
            var rule = new ElementMeasureRule { DimensionType = new DisplayModel("9", "Deleted") };
            var store = new Store<ElementMeasureRule> { Current = rule };
            var vm = new DimensionConfigurationMainViewModel(new DimensionConfigurationViewModel(new EventAggregator(), types, new Types { Items = new DisplayModel[0] }),
                store, store, new EventAggregator(), "Rule");

            vm.Load();
            var edited = vm.DimensionConfigurationViewModel.Rule;
            Assert.Same(types.Items[0], edited.DimensionType);
            Assert.True(vm.OkCommand.CanExecute(null));
            edited.DimensionType = null;
            // OK stays disabled while the rule has no dimension type.
            Assert.False(vm.OkCommand.CanExecute(null));
            edited.DimensionType = types.Items[1];
            // OK saves the rule object itself, set to Aligned. Cancel then undoes the later edit
            // to Linear, so the rule keeps Aligned, exactly one save is recorded and no changes
            // are pending.
            vm.OkCommand.Execute(null);
            edited.DimensionType = types.Items[0];
            vm.CancelCommand.Execute(null);

            Assert.Same(rule, store.Saved.Single());
            Assert.Same(types.Items[1], rule.DimensionType);
            Assert.False(edited.HasChanges);
        }

        [Fact]
        public void ConfigurationSettings_BindTheTotalDimensionTypes_AndKeepTheStoredTextNotes()
        {
            var types = new Types();
            var settings = new MeasureConfigurationSettings();
            // This Aligned model is a separate instance from the repository's.
            settings.TotalMeasureDetails.HorizontalDimensionType = new DisplayModel("2", "Aligned");
            settings.TotalMeasureDetails.VerticalTextNote.Parameter = new DisplayModel("p", "Mark");
            var framingParameters = new[] { new DisplayModel("p", "Mark") };
            var vm = new ConfigurationSettingsViewModel(new EventAggregator(), types,
                new ByCategory<DisplayModel> { { (long)BuiltInCategory.OST_StructuralFraming, framingParameters } });

            vm.ChangeConfigurationSettings(new MeasureConfigurationSettingsWrapper(settings),
                new MeasureConfigurationWrapper(new MeasureConfiguration { Rules = { new MeasureRule() } }));

            // Binding swaps the stored Aligned for the repository's equal instance and fills the
            // unset vertical type with the first type, Linear.
            Assert.Same(types.Items[1], vm.TotalMeasureDetails.HorizontalDimensionType);
            Assert.Same(types.Items[0], settings.TotalMeasureDetails.VerticalDimensionType);
            // Text note parameters come from the structural framing category.
            Assert.Equal(framingParameters, vm.TextNoteParameters);
            // An unset horizontal text note gets the "-- None --" entry, while the stored Mark is
            // swapped for the repository's instance.
            Assert.Equal("-- None --", settings.TotalMeasureDetails.HorizontalTextNote.Parameter.Name);
            Assert.Same(framingParameters[0], settings.TotalMeasureDetails.VerticalTextNote.Parameter);
            // Binding on its own leaves no changes pending.
            Assert.False(vm.TotalMeasureDetails.HasChanges);
        }

        [Fact]
        public void Filtering_RebuildsTheThreeFiltersWhenTheCategoryChanges_FallingBackToCategoryMinusOne()
        {
            var doc = new Document();
            doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls, "Walls") });
            doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Doors, "Doors") });
            var mark = new ParameterFilter { Guid = "m", Name = "Mark" };
            var width = new ParameterFilter { Guid = "w", Name = "Width" };
            var comments = new ParameterFilter { Guid = "c", Name = "Comments" };
            // Category -1 holds the fallback filter list. Walls have their own list and doors have
            // none.
            var filters = new ByCategory<IFilterBy<Element, Parameter, object>> { { -1, new[] { comments } }, { (long)BuiltInCategory.OST_Walls, new[] { mark, width } } };
            var rule = new MeasureRule();
            // Only the first saved filter names a parameter, "w"; the other two are empty.
            var savedFilters = new TypesFilter { Filters = new List<PersitedFilterWithBooleanOperation> { new PersitedFilterWithBooleanOperation { ParameterId = "w" }, new PersitedFilterWithBooleanOperation(), new PersitedFilterWithBooleanOperation() } };
            var vm = new FilteringViewModel(doc);

            vm.ChangeFilteringConfig(filters, savedFilters, rule);
            var rows = new[] { vm.Filter1.FilterSet, vm.Filter2.FilterSet, vm.Filter3.FilterSet };
            // Only categories of elements in the document are offered, with doors listed before
            // walls even though the walls were added first.
            Assert.Equal(new[] { "Doors", "Walls" }, vm.FilterParametersCategoryComboboxVm.AvailableItems.Select(x => x.Name));
            Assert.All(rows, row => Assert.Equal(new[] { comments }, row.AvailableFilters));
            // Before a category is chosen, every row offers the -1 list. The boolean operation
            // shows on the first two rows only.
            Assert.Equal(new[] { true, true, false }, rows.Select(row => row.ShowBooleanOperation));

            vm.FilterParametersCategoryComboboxVm.CurrentItem = BuiltInCategory.OST_Walls;
            // Choosing a category writes it to the rule and reloads all three rows. Row one
            // selects the saved "w", which is Width, so the saved id survived the first load.
            Assert.Equal(BuiltInCategory.OST_Walls, rule.FilterParameterCategory);
            Assert.All(rows, row => Assert.Equal(new[] { mark, width }, row.AvailableFilters));
            Assert.Same(width, rows[0].SelectedFilter);

            vm.FilterParametersCategoryComboboxVm.CurrentItem = BuiltInCategory.OST_Doors;
            Assert.All(rows, row => Assert.Equal(new[] { comments }, row.AvailableFilters));
            // Doors have no list, so the rows fall back to -1. Width is not in that list, and the
            // first saved filter's parameter id is cleared.
            Assert.Null(savedFilters.Filters[0].ParameterId);
        }
    }
}
