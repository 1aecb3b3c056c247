/*
 * Checks the configuration tree presets for wall and floor frames, and how SetTabNames names
 * nogging rows. A wall tree shows L connections and takes images from its Tree folder. A floor
 * tree hides L connections and door framing, takes images from FloorFrame, and puts a Floor prefix
 * on its preview names.
 */
using Autodesk.Revit.DB.Structure;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Forms;
using DalleTor.Revit.FramingExtensions4D.Forms.RP;
using DalleTor.Wpf.Extensions.ObservableCollections;
using Xunit;

namespace DalleTor.Tests.Framing
{
    public class ConfigurationTreeTests
    {
        [Fact]
        public void TreePresets_OfAWallAndOfAFloor_GiveTheirIconsPreviewsVisibilityAndRowNames()
        {
            var wall = new TreeNodesInfoVM(FrameHostType.WallFrame);
            var floor = new TreeNodesInfoVM(FrameHostType.FloorFrame);

            Assert.True(wall.LConnection.IsVisible);
            Assert.EndsWith("Tree\\Noging.png", wall.Nogging.ResourceImage);
            // King studs add a suffix to the preview name; the vertical stud case below adds none
            // for either host type.
            Assert.Equal("DoorFraming_King_Studs", wall.GetPreviewImage("DoorFraming", StudType.KingStud));
            Assert.Equal(FrameHostType.FloorFrame, floor.Ft);
            Assert.False(floor.LConnection.IsVisible || floor.DoorFraming.IsVisible);
            Assert.EndsWith("FloorFrame\\Noging.png", floor.Nogging.ResourceImage);
            Assert.Equal("FloorDoorFraming_King_Studs", floor.GetPreviewImage("DoorFraming", StudType.KingStud));
            Assert.Equal(("WindowFraming", "FloorWindowFraming"),
                (wall.GetPreviewImage("WindowFraming", StudType.VerticalStud), floor.GetPreviewImage("WindowFraming", StudType.VerticalStud)));

            var nogging = new NoggingInfoVM { Index = 1, StudsType = StudType.NoggingStud, GroupName = "Nogging" };
            var additional = new NoggingInfoVM { StudsType = StudType.NoggingStud, DisplayName = "Custom" };
            var tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended>
            {
                new NameIRuleParameterProviderExtended { TAG = "Nogging", RuleParamProvider = { nogging } },
                new NameIRuleParameterProviderExtended { TAG = "HorAdditionalElements", RuleParamProvider = { additional } },
            };
            // With wood material, the row with index 1 in the Nogging tab becomes "Nogging Stud
            // II". The row in the HorAdditionalElements tab keeps the DisplayName it already had.
            wall.SetTabNames(tabs, StructuralMaterialType.Wood);
            Assert.Equal("Nogging Stud II", nogging.DisplayName);
            Assert.Equal("Custom", additional.DisplayName);
        }
    }
}
