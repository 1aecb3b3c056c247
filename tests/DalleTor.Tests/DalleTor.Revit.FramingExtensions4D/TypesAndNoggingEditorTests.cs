/*
 * Checks that TypesChecker finds a saved framing type in a per-material cache, first by unique id
 * and then by family name, and rewrites the saved type record in place. Also checks that the
 * horizontal nogging editor factory builds a view model that stays bound to its settings object.
 * Each check builds a fake document whose families and symbols are registered through AddElement.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using Prism.Events;
using Xunit;

namespace DalleTor.Tests.Framing
{
    public class TypesAndNoggingEditorTests
    {
        /// <summary>
        /// Registers a family and one symbol of it with the document and returns the symbol, whose
        /// UniqueId the tests use as a cache key.
        /// </summary>
        private static FamilySymbol Symbol(Document doc, string family, string name)
        {
            return doc.AddElement(new FamilySymbol { Name = name, Family = doc.AddElement(new Family { Name = family }) });
        }

        [Fact]
        public void TypesChecker_FindsASavedTypeByIdUnderAnyMaterial_ThenByFamilyName_AndRepairsTheConfiguration()
        {
            var doc = new Document();
            FamilySymbol stud = Symbol(doc, "Stud", "2x4"), steel = Symbol(doc, "C-Stud", "C1");
            var cache = new BeamTypesCahce();
            // The cache is keyed first by material and then by UniqueId, so stud is stored only
            // under Wood and steel only under Steel.
            cache.TypeUniqueIdToSymbolDataMapp[StructuralMaterialType.Wood] = new Dictionary<string, FamilySymbol> { [stud.UniqueId] = stud };
            cache.TypeUniqueIdToSymbolDataMapp[StructuralMaterialType.Steel] = new Dictionary<string, FamilySymbol> { [steel.UniqueId] = steel };
            var checker = new TypesChecker(new TypesFilter());

            // A search under Wood still returns the Steel symbol, because an id match counts under
            // any material. The symbol's name replaces "old", and OriginalType stays null since
            // nothing was repaired.
            var byId = new CommonTypeInfoBase { TypeUID = steel.UniqueId, TypeFamilyName = "old", TypeName = "old" };
            Assert.Same(steel, checker.FindAndSetType(cache, StructuralMaterialType.Wood, byId));
            Assert.Equal("C1", byId.TypeName);
            Assert.Null(byId.OriginalType);

            // The id "gone" is in no map, so the symbol is found by family name "Stud" although
            // its name is 2x4, not 2x8. The record takes the stud's id, and OriginalType keeps a
            // copy of its former values.
            var missing = new SerializedType { TypeUID = "gone", TypeFamilyName = "Stud", TypeName = "2x8" };
            var connection = new CustomConnectionBase();
            connection.Definition.Items.Add(new CustomJoinItemWithType { TypeDefinition = missing });
            checker.FindAndSetType(connection, cache, StructuralMaterialType.Wood);
            Assert.Equal(stud.UniqueId, missing.TypeUID);
            Assert.True(missing.OriginalType.IsEqaulTo(new SerializedType { TypeUID = "gone", TypeFamilyName = "Stud", TypeName = "2x8" }));

            var layer = new SerializedType { TypeUID = "gone", TypeFamilyName = "Stud", TypeName = "2x8" };
            // A layer list that needed a repair counts as not valid, yet the layer is still
            // rewritten.
            Assert.False(checker.IsAllLayeredTypesValid(new List<SerializedType> { layer }, cache, StructuralMaterialType.Wood));
            Assert.Equal(stud.UniqueId, layer.TypeUID);
            Assert.Equal("gone", layer.OriginalType.TypeUID);

            // When neither the id nor the family "Joist" is in the cache, the lookup returns null
            // and leaves the record unchanged.
            var unknown = new CommonTypeInfoBase { TypeUID = "gone", TypeFamilyName = "Joist" };
            Assert.Null(checker.FindAndSetType(cache, StructuralMaterialType.Wood, unknown));
            Assert.Equal("gone", unknown.TypeUID);
        }

        [Fact]
        public void HorizontalNoggingEditor_IsBuiltOverTheBlockOfItsCreationData()
        {
            var settings = new AdditionalElementCreateData(new NoggingSettings()) { Offset = 2 };
            var frame = new TotalFrame();

            NoggingBlockVm vm = HorizontalAdditonalNoggingVmFactory.CreateStandard(settings, frame, new TypesFilter(), true, new Document(),
                FormShowReason.Modify, new EventAggregator());

            Assert.Same(settings.NoggingSettings.Block, vm.Block);
            Assert.Equal(StudType.HorAdditionalElementStud, vm.StudsType);
            Assert.Equal(FormShowReason.Modify, vm.AdditionalElementVm.showReason);
            Assert.False(vm.ElementBelongs(System.Guid.NewGuid().ToString()));
            // The offset starts at 2 on the creation data, so reading 3 back from it shows that
            // the view model writes through to that object.
            vm.AdditionalElementVm.Offset = 3;
            Assert.Equal(3, settings.Offset);
        }
    }
}
