
/*
 * Builds the caption, tree icon, preview key and visibility of each node in a framing settings
 * tree, and pushes them onto the real tabs. An instance starts from wall defaults, set by its
 * field initializers and default constructor. For non-wall hosts, the parameterized constructor
 * swaps in the GetFloorInfo set. The static factories stack: GetLogInfo feeds GetSidingInfo, which
 * feeds GetVerticalSidingInfo and GetBattenInfo, and each overwrites what it received, so the last
 * assignment wins. Ct and Ft then drive GetPreviewImage and SetTabNames, and the SetTo overloads
 * copy nodes to another instance or to tabs matched by TAG.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

using DalleTor.Revit.FramingExtensions4D.Forms.RP;

using Autodesk.Revit.DB.Structure;

using DalleTor.Wpf.Extensions.ObservableCollections;

using System;
using System.ComponentModel;
using System.Linq;

namespace DalleTor.Revit.FramingExtensions4D.Forms
{
	/// <summary>
	/// Holds one TreeNodeInfoVM per tree node, plus the host and configuration they were built for.
	/// This class raises no change notifications itself, so tabs see its values only when SetTo or
	/// SetTabNames is called.
	/// </summary>
	public class TreeNodesInfoVM
	{
		/// <summary>
		/// Starts as FloorFrame, and the default constructor leaves it that way even though the
		/// nodes then carry wall-oriented defaults. The parameterized constructor and GetFloorInfo
		/// assign it explicitly.
		/// </summary>
		private FrameHostType _ft = FrameHostType.FloorFrame;
        /// <summary>
        /// Has no initializer, so it holds the enum's default value until a factory or SetTo
        /// assigns it. The wall-frame path of the parameterized constructor never sets it.
        /// </summary>
        private Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct;

		/// <summary>
		/// Compared against WallFrame in GetPreviewImage to decide whether a Wood configuration
		/// gets the "Floor" preview prefix.
		/// </summary>
		public FrameHostType Ft { get => _ft; set => _ft = value; }
		/// <summary>
		/// Chooses the preview prefix in GetPreviewImage and is passed to
		/// StudTypeUtilities.GetEnumName when SetTabNames renames providers.
		/// </summary>
		public Classes.DataClasses.DefaultConfig.Config.ConfigurationType Ct { get => ct; set => ct = value; }

        /// <summary>
        /// Each node property is a plain pass-through to its backing field. When
        /// SetTo(TreeNodesInfoVM) assigns a property, it replaces the field that the constructors
        /// and factories go on to edit.
        /// </summary>
        public TreeNodeInfoVM CommonSettings { get => _commonSettings; set => _commonSettings = value; }
		public TreeNodeInfoVM WallFraming { get => _wallFraming; set => _wallFraming = value; }
		public TreeNodeInfoVM WindowFraming { get => _windowFraming; set => _windowFraming = value; }
		public TreeNodeInfoVM DoorFraming { get => _doorFraming; set => _doorFraming = value; }
		public TreeNodeInfoVM OpeningFraming { get => _openingFraming; set => _openingFraming = value; }

		public TreeNodeInfoVM LConnection { get => _lConnection; set => _lConnection = value; }
		public TreeNodeInfoVM TConnection { get => _tConnection; set => _tConnection = value; }
		public TreeNodeInfoVM FConnection { get => _fConnection; set => _fConnection = value; }
		public TreeNodeInfoVM VConnection { get => _vConnection; set => _vConnection = value; }

		public TreeNodeInfoVM Ridge { get => _ridge; set => _ridge = value; }
		public TreeNodeInfoVM Nogging { get => _nogging; set => _nogging = value; }
		public TreeNodeInfoVM Nogging2 { get => _nogging2; set => _nogging2 = value; }
		public TreeNodeInfoVM VerticalNogging { get => _verticalNogging; set => _verticalNogging = value; }

		/// <summary>
		/// The six hole, additional-element and detail nodes get their visibility per configuration
		/// in the factories. In GetSidingInfo, the shared tail fixes it for both hosts.
		/// </summary>
		public TreeNodeInfoVM CutOpenings { get => _cutOpenings; set => _cutOpenings = value; }
		public TreeNodeInfoVM HorAdditionalElements { get => _horAdditionalElements; set => _horAdditionalElements = value; }
		public TreeNodeInfoVM VertHolesElements { get => _vertHolesElements; set => _vertHolesElements = value; }
		public TreeNodeInfoVM DetailsOnStud { get => _detailsOnStud; set => _detailsOnStud = value; }
		public TreeNodeInfoVM DetailsOnHorElements { get => _detailsOnHorElements; set => _detailsOnHorElements = value; }
		public TreeNodeInfoVM VerAdditionalElements { get => _verAdditionalElements; set => _verAdditionalElements = value; }


		/// <summary>
		/// Hidden by GetLogInfo and GetNailerInfo. The siding and batten factories make it follow
		/// IsBraceVisible.
		/// </summary>
		public TreeNodeInfoVM Brace { get => _brace; set => _brace = value; }

        /// <summary>
        /// Field initializers run before either constructor body, so every node already exists,
        /// with its localized caption looked up, before the default constructor renames some of
        /// them. Each node is created from a caption, a pack URI for the tree icon, and two further
        /// strings.
        /// </summary>
        TreeNodeInfoVM _commonSettings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionCommonSettings"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");
		/// <summary>
		/// This fixed English caption is always replaced in the default constructor, by the
		/// host-type caption or, for roofs, by the roof caption.
		/// </summary>
		TreeNodeInfoVM _wallFraming = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "WallFraming", "OpeningFrame");

		TreeNodeInfoVM _windowFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionWindowFraming"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "WindowFraming");
		TreeNodeInfoVM _doorFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionDoorFraming"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");
		TreeNodeInfoVM _openingFraming = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionOpeningFraming"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");

		/// <summary>
		/// The literal captions of the L and T connection nodes are replaced by localized strings
		/// in the default constructor.
		/// </summary>
		TreeNodeInfoVM _lConnection = new TreeNodeInfoVM("L Connection", "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");
		TreeNodeInfoVM _tConnection = new TreeNodeInfoVM("T Connection", "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");
		/// <summary>
		/// The default constructor replaces the F node's caption with the text for
		/// "globalCaptionFConnection", and looks up the V node's key a second time.
		/// </summary>
		TreeNodeInfoVM _fConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", "FConnection", "OpeningFrame");
		TreeNodeInfoVM _vConnection = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVConnectionTree"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");

		TreeNodeInfoVM _ridge = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionRidgeStud"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");
		/// <summary>
		/// Nogging, Nogging2, VerticalNogging and the six hole and detail nodes below all pass
		/// "Nogging" as their third argument. They differ in caption, icon and fourth argument.
		/// </summary>
		TreeNodeInfoVM _nogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging1"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");
		TreeNodeInfoVM _nogging2 = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging2"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");
		TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");

		TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabHorizontalServiceHoles"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");
		TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");
		TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabVerticalServiceHoles"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");
		/// <summary>
		/// DetailsOnStud reuses the vertical-holes icon, and passes the same fourth argument as
		/// DetailsOnHorElements.
		/// </summary>
		TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnStud"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");
		TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnHorizontal"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");
		TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionAdditionalStud"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");

		TreeNodeInfoVM _brace = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionBracing"), "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");


		/// <summary>
		/// Chains to the default constructor first, so the wall defaults and renamed captions exist
		/// before any floor or steel adjustment. mt defaults to Wood, in which case the steel
		/// branch leaves the nogging nodes untouched.
		/// </summary>
		public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood) : this()
		{
			this.Ft = ft;

			// For any host other than WallFrame, SetTo replaces the node set wholesale with a
			// fresh GetFloorInfo instance. SetTo also overwrites Ft with FloorFrame and Ct with
			// Wood, so the ft just stored survives only for WallFrame. GetFloorInfo uses the
			// default constructor, which keeps this call from recursing back into this
			// constructor.
			if (ft != FrameHostType.WallFrame)
			{
				GetFloorInfo().SetTo(this);
			}

			// Runs after the floor swap, so for non-wall hosts it edits the floor nodes. The icons
			// it sets are then overwritten by the FloorFrame icons below, leaving only the TAG and
			// preview changes in effect for floor hosts.
			if (mt == StructuralMaterialType.Steel)
			{
				_nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
				_nogging.TAG = "Nogging";
				_nogging.PreviewResourceImage = "Bridging";
				_nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
				_nogging2.TAG = "Nogging";
			}

			// Applies to every material and host. For a floor host it replaces the preview value
			// that GetFloorInfo built by prefixing "Floor".
			_nogging2.PreviewResourceImage = "Bridging";

			// This is the last step, so for non-wall hosts these FloorFrame icons win over both
			// GetFloorInfo's icons and the steel branch's.
			if (ft != FrameHostType.WallFrame)
			{
				_nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
				_nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
			}
			

		}

		/// <summary>
		/// Leaves Ft at FloorFrame and Ct unset, and does not touch any node beyond the captions.
		/// GetFloorInfo relies on this to build the floor set without re-entering the floor swap.
		/// </summary>
		public TreeNodesInfoVM()
		{
			// Composed from the current global host string, a space and the localized framing
			// word; for example, a host string H gives "H" followed by a space and that word. A
			// roof tool then replaces the whole caption.
			_wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + FramingLocalizationUtils.GetString("globalCaptionFraming");
			if (GLOBAL_STATE.IsRoof())
			{
				_wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof");
			}

			// These go through the properties, which read the same fields, so the renames apply to
			// the nodes created by the initializers.
			LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection");
			TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection");
			VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree");
			FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection");
		}




		/// <summary>
		/// Builds the floor node set on a default-constructed instance. It gives every node a
		/// FloorFrame icon, gives the detail and hole nodes floor captions, prefixes the framing
		/// preview keys with "Floor", and hides doors and the L, T and V connections.
		/// </summary>
		public static TreeNodesInfoVM GetFloorInfo()
		{
			var output = new TreeNodesInfoVM();


			// Ft and Ct are set explicitly because SetTo copies both into the instance that the
			// parameterized constructor is building.
			output.Ft = FrameHostType.FloorFrame;

			output.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Wood;

			// Every icon points at the FloorFrame folder. The parameterized constructor later
			// rewrites only Nogging and Nogging2, and it uses these same FloorFrame images.
			output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
			output.WallFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
			output.WindowFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
			output.DoorFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
			output.OpeningFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";

			output.LConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
			output.TConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
			output.FConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
			output.VConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";

			output.Ridge.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
			output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
			output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
			// VerticalNogging shares the continuous-nogging icon with Nogging2, and DetailsOnStud
			// below shares the horizontal-details icon with DetailsOnHorElements.
			output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
			output.Brace.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";

			output.HorAdditionalElements.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            output.VerAdditionalElements.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
            output.CutOpenings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            output.DetailsOnHorElements.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            output.DetailsOnStud.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            output.VertHolesElements.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";

            // Set to a fixed key instead of being prefixed like the framing nodes below.
            output.CommonSettings.PreviewResourceImage = "FloorWallFrame";
			
			// Floor-specific captions for the stud and service-hole detail nodes. The additional
			// stud caption repeats the key its initializer already used.
			output.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
			output.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            output.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
			output.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            output.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");
			// Only six nodes get their visibility set here. All the others keep the visibility
			// they were created with.
			output.WindowFraming.IsVisible = true;

            output.DoorFraming.IsVisible = false;

            output.Ridge.IsVisible = true;

            output.LConnection.IsVisible = false;
            output.TConnection.IsVisible = false;
            output.VConnection.IsVisible = false;
            
            output.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");


            // Prefixes each framing node's existing preview key, so a wall key K becomes "FloorK";
            // for example, a node whose key is "OpeningFrame" becomes "FloorOpeningFrame". This
            // matches the "Floor" prefix that GetPreviewImage uses for Wood on non-wall hosts.
            var floorPerviewImagesPrefix = "Floor";

            output.WallFraming.PreviewResourceImage = floorPerviewImagesPrefix + output.WallFraming.PreviewResourceImage;
            output.WindowFraming.PreviewResourceImage = floorPerviewImagesPrefix + output.WindowFraming.PreviewResourceImage;
            output.DoorFraming.PreviewResourceImage = floorPerviewImagesPrefix + output.DoorFraming.PreviewResourceImage;
            output.OpeningFraming.PreviewResourceImage = floorPerviewImagesPrefix + output.OpeningFraming.PreviewResourceImage;

            output.LConnection.PreviewResourceImage = floorPerviewImagesPrefix + output.LConnection.PreviewResourceImage;
            output.TConnection.PreviewResourceImage = floorPerviewImagesPrefix + output.TConnection.PreviewResourceImage;
            output.FConnection.PreviewResourceImage = floorPerviewImagesPrefix + output.FConnection.PreviewResourceImage;
            output.VConnection.PreviewResourceImage = floorPerviewImagesPrefix + output.VConnection.PreviewResourceImage;

            output.Ridge.PreviewResourceImage = floorPerviewImagesPrefix + output.Ridge.PreviewResourceImage;
            output.Nogging.PreviewResourceImage = floorPerviewImagesPrefix + output.Nogging.PreviewResourceImage;
            output.Nogging2.PreviewResourceImage = floorPerviewImagesPrefix + output.Nogging2.PreviewResourceImage;
            output.VerticalNogging.PreviewResourceImage = floorPerviewImagesPrefix + output.VerticalNogging.PreviewResourceImage;

            output.Brace.PreviewResourceImage = output.Brace.PreviewResourceImage;

            return output;
		}

		/// <summary>
		/// Does not read ft: the instance is always built as a wall frame, so the constructor's
		/// floor swap never happens, and Ct is then set to WoodLog. GetSidingInfo, and through it
		/// GetVerticalSidingInfo and GetBattenInfo, start from this result.
		/// </summary>
		public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
		{
			// No mt is passed, so the constructor uses Wood and skips the steel bridging branch.
			var output = new TreeNodesInfoVM(FrameHostType.WallFrame);

            output.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.WoodLog;

            // Log icons come from the Log folder, and most nodes share the single
            // "LogOpeningFrame" preview key.
            output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
			output.CommonSettings.PreviewResourceImage = "LogWallFrame";

			output.WallFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";

			output.WindowFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
			output.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

			output.DoorFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
			output.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

			output.OpeningFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
			output.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";



			output.LConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
			output.TConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
			output.FConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
			output.VConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";


			output.Ridge.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";

			output.Nogging.PreviewResourceImage = "LogOpeningFrame";
			output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";

			output.Nogging2.PreviewResourceImage = "LogOpeningFrame";
			output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";

			output.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
			output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

            // A literal caption, not a localized lookup like most captions in this class.
            output.Nogging.DisplayName = "Wood Log";

            output.Brace.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";

			// Log walls hide Ridge and Brace and show all four connection types. Of the six hole
			// and detail nodes, only HorAdditionalElements is shown.
			output.Brace.IsVisible = false;
			output.Ridge.IsVisible = false;

			output.LConnection.IsVisible = true;
			output.TConnection.IsVisible = true;
			output.VConnection.IsVisible = true;
			output.FConnection.IsVisible = true;


			output.CutOpenings.IsVisible = false;
			output.HorAdditionalElements.IsVisible = true;
			output.DetailsOnStud.IsVisible = false;
			output.VerAdditionalElements.IsVisible = false;
			output.VertHolesElements.IsVisible = false;
			output.DetailsOnHorElements.IsVisible = false;

			// These come after earlier assignments to the same nodes. DoorFraming therefore ends
			// with the bottom-plate-cut preview, and Nogging2 ends with the generic Noging icon
			// rather than the Log one.
			output.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
			output.LConnection.PreviewResourceImage = "LogOpeningFrame";
			output.TConnection.PreviewResourceImage = "LogOpeningFrame";
			output.FConnection.PreviewResourceImage = "LogOpeningFrame";
			output.VConnection.PreviewResourceImage = "LogOpeningFrame";
            output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

            return output;
		}

		/// <summary>
		/// Wall-frame based like GetLogInfo: ft is not read, and Ct is taken from cf unchanged.
		/// GetPreviewImage has a prefix only for VerticalSiding, WoodLog, Siding, Batting and Wood.
		/// </summary>
		public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, Classes.DataClasses.DefaultConfig.Config.ConfigurationType cf)
		{
			var output = new TreeNodesInfoVM(FrameHostType.WallFrame);

			output.Ct = cf;

			// Nailer icons come from the Nail folder. Apart from CommonSettings, the preview keys
			// stay at their wall defaults.
			output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
			output.CommonSettings.PreviewResourceImage = "NailerWallFrame";

			output.WallFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";

			output.WindowFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";

			output.DoorFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";

			output.OpeningFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";

			output.LConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
			output.TConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
			output.FConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
			output.VConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
			output.Ridge.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
			output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
			output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
			output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
			output.Brace.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";

			output.Brace.IsVisible = false;

			// Horizontal nogging is hidden only when the concrete tool is active and OPEN_ALL_TREE
			// is off, while Nogging2 is always shown.
			output.Nogging.IsVisible = IsHorizontalNoggingVisible(output.Ct);
			output.Nogging2.IsVisible = true;

			// TConnection is hidden here and shown again at the end of the method, so its final
			// state is visible.
			output.TConnection.IsVisible = false;

			output.DetailsOnStud.IsVisible = false;

			output.CutOpenings.IsVisible = false;
			output.HorAdditionalElements.IsVisible = true;
			output.VerAdditionalElements.IsVisible = false;
			output.VertHolesElements.IsVisible = false;
			output.DetailsOnHorElements.IsVisible = false;


			output.TConnection.IsVisible = true;
			return output;
		}

		/// <summary>
		/// Starts from the full siding set, including its floor branch when ft is not WallFrame,
		/// then switches Ct to VerticalSiding so GetPreviewImage uses the "VerticalSiding" prefix.
		/// The overrides here run for both hosts, so for a floor host they replace some of the
		/// flooring icons and preview keys that GetSidingInfo set.
		/// </summary>
		public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
		{
			var output = GetSidingInfo(ft);


			output.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.VerticalSiding;

			output.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";

			output.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
			output.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
			output.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
			output.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";

			output.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";

            output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

            output.Nogging.PreviewResourceImage = "LogOpeningFrame";
            output.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";

            // VerticalNogging and CommonSettings end up with the same vertical nogging icon.
            output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";

            return output;
		}

		/// <summary>
		/// Builds on GetLogInfo, so anything not touched here keeps its log value. The floor branch
		/// turns the set into a flooring layout, and the wall branch gives vertical siding icons
		/// with log-style preview keys. The shared tail then fixes the final visibility of the
		/// hole, additional-element, Ridge and Brace nodes for both hosts.
		/// </summary>
		public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
		{
			var output = GetLogInfo(ft);

            output.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Siding;

            output.CommonSettings.PreviewResourceImage = "SidingWallFrame";

			
			// Unlike the other lookups in this class, this GetString call receives a second
			// argument besides the key.
			output.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
			output.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding");

			if (ft != FrameHostType.WallFrame)
			{
				// Flooring icons come from the Floor_Flooring folder, and CommonSettings, Nogging
				// and Nogging2 all use its common settings image.
				output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Common_Settings.png";
				output.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

				output.WallFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Wall_Framing.png";

				output.WindowFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Window_Framing.png";
				output.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

				output.DoorFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Door_Framing.png";
				output.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

				output.OpeningFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Opening_Framing.png";
				output.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";

				output.LConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\L_Connections.png";
				output.TConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\T_Connections.png";
				output.FConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Free_End_Connection.png";
				output.VConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\V_Connections.png";


				output.Ridge.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Ridge.png";

				output.Nogging.PreviewResourceImage = "LogOpeningFrame";
				output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Common_Settings.png";

				output.Nogging2.PreviewResourceImage = "LogOpeningFrame";
				output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Common_Settings.png";

				output.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
				output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\FLFlooring.png";

				// A literal caption. The localized flooring captions below go to Nogging and
				// VerticalNogging instead.
				output.Nogging2.DisplayName = "Flooring";

				output.Brace.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Flooring\\Bracing.png";
				output.CommonSettings.PreviewResourceImage = "FlooringWallFrame";

				output.WallFraming.IsVisible = true;
				output.WindowFraming.IsVisible = true;
				
				output.DoorFraming.IsVisible = false;
				output.LConnection.IsVisible = false;
				output.FConnection.IsVisible = true;
				// Ridge is recomputed after the branch, so its final value comes from that later
				// call.
				output.Ridge.IsVisible = IsRidgeVisible(output.Ct);
				output.VConnection.IsVisible = false;
				output.TConnection.IsVisible = false;
				output.Nogging2.IsVisible = true;
				output.Brace.IsVisible = false;
				// On floors, VerticalNogging and Nogging2 are always shown, while Nogging follows
				// the concrete-tool rule.
				output.VerticalNogging.IsVisible = true; output.Nogging.IsVisible = IsHorizontalNoggingVisible(output.Ct);
				output.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring");
				output.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring");

				// These three nodes switch to the FloorFrame icons that GetFloorInfo also uses.
				output.VerAdditionalElements.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
                output.HorAdditionalElements.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
                output.CutOpenings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";

			}
			else
			{
				// Wall siding uses the VerticalSiding icons for VerticalNogging and log-style
				// preview keys for the connections. L, T and F connections are shown.
				output.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
				output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";


				output.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

                output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";

                output.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
                output.LConnection.PreviewResourceImage = "LogOpeningFrame";
                output.TConnection.PreviewResourceImage = "LogOpeningFrame";
                output.FConnection.PreviewResourceImage = "LogOpeningFrame";
                output.VConnection.PreviewResourceImage = "LogOpeningFrame";
                output.LConnection.IsVisible = true;
                output.FConnection.IsVisible = true;
                output.Ridge.IsVisible = IsRidgeVisible(output.Ct);
                output.TConnection.IsVisible = true;
            }

            // The tail runs after both branches, so it overrides any earlier visibility for these
            // nodes: cut openings and both additional-element nodes are shown, and details on
            // stud, vertical holes and details on horizontal elements are hidden. Ridge and Brace
            // follow IsConcreteVisible.
            output.CutOpenings.IsVisible = true;
            output.Ridge.IsVisible = IsRidgeVisible(output.Ct);
			output.HorAdditionalElements.IsVisible = true;
			output.VerAdditionalElements.IsVisible = true;
			output.Brace.IsVisible = IsBraceVisible(output.Ct);

			output.DetailsOnStud.IsVisible = false;
			output.VertHolesElements.IsVisible = false;
			output.DetailsOnHorElements.IsVisible = false;
			return output;

		}

		/// <summary>
		/// The three Is...Visible helpers ignore ct and all return IsConcreteVisible, so every
		/// configuration gets the same answer.
		/// </summary>
		private static bool IsRidgeVisible(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
		{
			return IsConcreteVisible();
		}

		private static bool IsBraceVisible(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
		{
			return IsConcreteVisible();
		}

		private static bool IsHorizontalNoggingVisible(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
		{
			return IsConcreteVisible();
		}

		/// <summary>
		/// False only when the concrete tool is active and OPEN_ALL_TREE is off. For example,
		/// concrete tool on with the flag off gives !(true &amp;&amp; true) = false, and turning
		/// the flag on gives !(true &amp;&amp; false) = true. Any non-concrete tool gives true.
		/// </summary>
		public static bool IsConcreteVisible()
		{
			return !(GLOBAL_STATE.IsConcreteTool() && !GLOBAL_SETTINGS.OPEN_ALL_TREE);
		}

		/// <summary>
		/// Builds on GetSidingInfo with the same ft, so the siding floor or wall branch has already
		/// run, and its visibility is kept unless set again here. Ct becomes Batting, which
		/// GetPreviewImage maps to the "Batten" prefix.
		/// </summary>
		public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
		{
			var output = GetSidingInfo(ft);

            output.Ct = Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Batting;

            output.CommonSettings.PreviewResourceImage = "SidingWallFrame";

			
			// This caption is replaced again in both branches below: by "Batten" on floors and by
			// the horizontal nailer text on walls.
			output.Nogging.DisplayName = "Horizontal Siding";

			// Every framing, nogging and connection node shares the "BattenOpeningFrame" preview
			// key. On floors, the L, T and F connections are then switched to "BattenFreeEnd".
			output.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
			output.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
			output.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";
			output.Nogging.PreviewResourceImage = "BattenOpeningFrame";
			output.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
			output.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";
			output.LConnection.PreviewResourceImage = "BattenOpeningFrame";
			output.TConnection.PreviewResourceImage = "BattenOpeningFrame";
			output.FConnection.PreviewResourceImage = "BattenOpeningFrame";
			output.VConnection.PreviewResourceImage = "BattenOpeningFrame";

			if (ft != FrameHostType.WallFrame)
			{
				// Batten floors take their icons from Floor_Batten, except VerticalNogging, which
				// reuses the FloorFrame continuous nogging image. Nogging2 is hidden here,
				// although GetSidingInfo had shown it.
				output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Common_Settings.png";

				output.WallFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Wall_Framing.png";

				output.WindowFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Window_Framing.png";

				output.DoorFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Door_Framing.png";

				output.OpeningFraming.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Opening_Framing.png";

				output.LConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\L_Connections.png";
				output.TConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\T_Connections.png";
				output.FConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Free_End_Connection.png";
				output.VConnection.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\V_Connections.png";


				output.Ridge.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Ridge.png";

				output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Noging.png";

				output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Noging.png";


				output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
				output.Brace.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Floor_Batten\\Bracing.png";

				output.CommonSettings.PreviewResourceImage = "BattenWallFrame";

				output.Nogging.DisplayName = "Batten";

				output.LConnection.PreviewResourceImage = "BattenFreeEnd";
				output.TConnection.PreviewResourceImage = "BattenFreeEnd";
				output.FConnection.PreviewResourceImage = "BattenFreeEnd";

				output.WallFraming.IsVisible = true;

				output.LConnection.IsVisible = false;
				output.FConnection.IsVisible = true;
				output.Ridge.IsVisible = IsRidgeVisible(output.Ct);
				output.TConnection.IsVisible = false;
				output.Nogging2.IsVisible = false;
				output.VerticalNogging.IsVisible = true;

			}
			else
			{
				// Wall battens use horizontal nailer captions on both nogging nodes. Apart from
				// the L, F and Ridge values set again here, they keep the visibility from
				// GetSidingInfo's wall branch.
				output.VerticalNogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

				output.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer");
				output.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2");

                output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                
				// Nogging and CommonSettings end up with the same horizontal nailer icon, while
				// Nogging2 uses the generic Noging image.
				output.Nogging.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";

                output.CommonSettings.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";

                output.Nogging2.ResourceImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

                output.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";

				output.LConnection.IsVisible = true;
				output.FConnection.IsVisible = true;
				output.Ridge.IsVisible = IsRidgeVisible(output.Ct);
			}

			// Runs for both hosts, replacing the siding or longitudinal flooring caption that
			// GetSidingInfo gave VerticalNogging.
			output.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree");

			return output;

		}

		/// <summary>
		/// Copies Ct, Ft and all twenty node properties onto TreeInfo; a null target is ignored.
		/// The parameterized constructor calls this on a fresh GetFloorInfo result with itself as
		/// the target. The node properties write straight into the target's fields, so the
		/// constructor's later edits act on the nodes received here.
		/// </summary>
		public void SetTo(TreeNodesInfoVM TreeInfo)
		{
			if (TreeInfo != null)
			{
				TreeInfo.Ct = Ct;
				TreeInfo.Ft = Ft;

				TreeInfo.CommonSettings = CommonSettings;
				TreeInfo.WallFraming = WallFraming;
				TreeInfo.WindowFraming = WindowFraming;
				TreeInfo.DoorFraming = DoorFraming;
				TreeInfo.OpeningFraming = OpeningFraming;

				TreeInfo.LConnection = LConnection;
				TreeInfo.TConnection = TConnection;
				TreeInfo.FConnection = FConnection;
				TreeInfo.VConnection = VConnection;

				TreeInfo.Ridge = Ridge;
				TreeInfo.Nogging = Nogging;
				TreeInfo.Nogging2 = Nogging2;
				TreeInfo.VerticalNogging = VerticalNogging;
				TreeInfo.Brace = Brace;

				TreeInfo.CutOpenings = CutOpenings;
				TreeInfo.HorAdditionalElements = HorAdditionalElements;
				TreeInfo.VerAdditionalElements = VerAdditionalElements;
				TreeInfo.VertHolesElements = VertHolesElements;
				TreeInfo.DetailsOnHorElements = DetailsOnHorElements;
				TreeInfo.DetailsOnStud = DetailsOnStud;
			}
		}

		/// <summary>
		/// Pushes each node's caption, icon and, unless OPEN_ALL_TREE is on, visibility onto the
		/// first tab whose TAG matches. Tabs with no match are left unchanged, and if several tabs
		/// share a TAG only the first is updated. Each lookup has its own try, so a failure on one
		/// tab does not stop the others, including the exception FirstOrDefault throws when
		/// TreeTabs is null.
		/// </summary>
		internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
		{
			try
			{
				try
				{
					// A missing tag makes FirstOrDefault return null, which the private SetTo
					// ignores.
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), CommonSettings);
				}
				catch { }
		
				try
				{		
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), WallFraming);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), WindowFraming);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), DoorFraming);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), OpeningFraming);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"), LConnection);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"), TConnection);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"), FConnection);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"), VConnection);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"), Ridge);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"), Nogging);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), Nogging2);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), VerticalNogging);
				}
				catch { }
				
				// Tabs tagged "Bridging" and "Bridging2" take the Nogging and Nogging2 nodes, so a
				// collection holding both Nogging and Bridging tabs gets the same values on each.
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"), Nogging);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), Nogging2);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), CutOpenings);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"), Brace);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), HorAdditionalElements);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), VerAdditionalElements);
				}
				catch { }
				
				// The tab tag here is "VerHoleElements", which differs from the property name
				// VertHolesElements.
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), VertHolesElements);
				}
				catch { }
				
				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements);
				}
				catch { }

				try
				{
					SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), DetailsOnStud);
				}
				catch { }
			}
			catch { }
		}

		/// <summary>
		/// Writes the node's caption and icon onto the tab. Visibility is copied only when
		/// OPEN_ALL_TREE is off; with the flag on, the tab keeps its current visibility. A null
		/// nodeInfo throws before any write, and the swallowed exception leaves the tab unchanged.
		/// </summary>
		private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
		{
			try
			{
				if (realNode != null)
				{
					realNode.Name = nodeInfo.DisplayName;
					realNode.ImageResourceName = nodeInfo.ResourceImage;

					if (!GLOBAL_SETTINGS.OPEN_ALL_TREE)
					{
						realNode.IsVisible = nodeInfo.IsVisible;
					}
				}
			}
			catch { }
		}


		/// <summary>
		/// Maps a tab tag and stud type to a preview image key by putting a configuration-specific
		/// prefix before a base key. For example, Ct = WoodLog with tag "DoorFraming" and KingStud
		/// gives "LogDoorFraming_King_Studs". With Ct = Wood on a wall host the prefix is empty, so
		/// the same call gives "DoorFraming_King_Studs".
		/// </summary>
		public string GetPreviewImage(string tag, StudType studType)
		{
			string prefix = "";

			// Configurations not listed, and Wood on a wall host, leave the prefix empty. Siding
			// shares the "Log" prefix with WoodLog.
			switch (Ct)
			{
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.VerticalSiding:
					prefix = "VerticalSiding";
					break;
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.WoodLog:
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Siding:
					prefix = "Log";
					break;
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Batting:
					prefix = "Batten";
					break;
				case Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Wood:
					if (Ft != FrameHostType.WallFrame)
					{
						prefix = "Floor";
					}
					break;
				default:
					break;
			}

			// The try covers only the key lookup, since the prefix is already fixed by this point.
			try
			{
				switch (tag)
				{
					// OpeningFraming reuses the window key set, and TopSupportHeaderStud maps to
					// the same header key as HeaderStud. Any other stud type falls back to the
					// WindowFraming node's stored preview key, which is returned without the
					// prefix.
					case "OpeningFraming":
					case "WindowFraming":
						switch (studType)
						{
							case StudType.HeaderStud: return prefix + "WindowFraming_Header";
							case StudType.KingStud: return prefix + "WindowFraming_King_Studs";
							case StudType.SillStud: return prefix + "WindowFraming_Sill";
							case StudType.TrimmerStud: return prefix + "WindowFraming_Trimmer_Studs";
							case StudType.TopTrimmerStud: return prefix + "WindowFraming_Top_Trimmer_Studs";
							case StudType.BottomCripleStud: return prefix + "WindowFraming_Bottom_Cripple_Studs";
							case StudType.TopCrippleStud: return prefix + "WindowFraming_Top_Cripple_Studs";
							case StudType.BottomTrimmerStud: return prefix + "WindowFraming_Bottom_Trimmer_Studs";
							case StudType.TopSupportHeaderStud: return prefix + "WindowFraming_Header";
							default:
								return WindowFraming.PreviewResourceImage;
						}

					// Door sills use the window sill key. Bottom trimmer studs, bottom cripple
					// studs and unlisted types fall back to the DoorFraming node's stored preview
					// key, unprefixed.
					case "DoorFraming":
						switch (studType)
						{
							case StudType.HeaderStud:
							case StudType.TopSupportHeaderStud: return prefix + "DoorFraming_Header";
							case StudType.KingStud: return prefix + "DoorFraming_King_Studs";
							case StudType.SillStud: return prefix + "WindowFraming_Sill";
							case StudType.TrimmerStud: return prefix + "DoorFraming_Trimmer_Studs";
							case StudType.TopTrimmerStud: return prefix + "DoorFraming_Top_Trimmer_Studs";
							case StudType.TopCrippleStud: return prefix + "DoorFraming_Top_Cripple_Studs";
							case StudType.BottomTrimmerStud:
							case StudType.BottomCripleStud:
							default:
								return DoorFraming.PreviewResourceImage;
						}
					// Every other tag is resolved by stud type, including a null tag, since a null
					// string matches no case.
					default:

						switch (studType)
						{
							case StudType.TopStud:
								return prefix + "WallFraming_Top_Plate";
							case StudType.BottomStud:
								// For bottom plates the tag picks the variant; for example, tag
								// "Bottom_Plate_Cut" with Ct = Batting gives
								// "BattenWallFraming_Bottom_Plate_Cut", and any other tag gives
								// the plain bottom plate key.
								switch (tag)
								{
									case "Bottom_Plate_Cut":
										return prefix + "WallFraming_Bottom_Plate_Cut";
									case "Bottom_Plate__Not_Cut":
										return prefix + "WallFraming_Bottom_Plate__Not_Cut";
									default:
										return prefix + "WallFraming_Bottom_Plate";
								}

							// Nogging studs use the tag itself as the base key; for example, tag
							// "Nogging" with Ct = VerticalSiding gives "VerticalSidingNogging".
							case StudType.NoggingStud:
								return prefix + tag;
							case StudType.VerticalStud:
								return prefix + "WallFraming_Vertical_Stud";
							case StudType.WallEndFEnd:
							default:
								return prefix + "OpeningFrame";
						}
				}
			}
			catch
			{ }

			// Every switch branch returns, so this line is reached only when something inside the
			// try throws, such as a null WindowFraming or DoorFraming node on a fallback path.
			return OpeningFraming.PreviewResourceImage;
		}

		/// <summary>
		/// Renames every rule parameter provider under each tab through GetTabName, then appends a
		/// Roman numeral for nogging rows or an index string for nogging blocks. It repeats this
		/// one level down for double-tab opening providers, and passes mt through to the name
		/// lookup. A null collection is skipped; each page has its own try, so a failure stops only
		/// the remaining providers of that page.
		/// </summary>
		public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
		{
			try
			{
				if (treeTabs != null)
				{
					foreach (var page in treeTabs)
					{
						try
						{
							if (page?.RuleParamProvider != null)
							{
								// Tabs with these tags are skipped entirely, nested entries
								// included. This unbraced if governs the whole foreach below.
								if (!(page.TAG == "DetailsOnHorElements"
									|| page.TAG == "VerHoleElements"
									|| page.TAG == "DetailsOnStud"
									|| page.TAG == "AdditionalDetails"
									|| page.TAG == "HorAdditionalElements"))

									foreach (var t in page.RuleParamProvider)
									{
									

									// Providers tagged CustomDisplayName keep their name and are
									// not descended into.
									if (t.TAG != "CustomDisplayName")
									{
										// These three tags keep their own names, but any nested
										// double-tab entries under them are still renamed below.
										if (t.TAG != "CustomHeaderSill"
										&& t.TAG != "JoinedOpeningBottomTrimmer"
										&& t.TAG != "JoinedTrimmerCustomType")
										{
											// The group name is the fallback when the stud type is
											// INVALID or the lookup returns no usable name.
											t.DisplayName = GetTabName(Ct, t.TAG, t.GroupName, t.StudsType, mt);

											if (t is NoggingInfoVM noggingInfo)
											{
												// Adds a Roman numeral for repeated nogging rows.
												// The first row gets no suffix.
												t.DisplayName += NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(noggingInfo.Index);

											}

											// A nogging block appends its own index text after the
											// looked-up name.
											if (t is NoggingBlockVm noggingBlockVm)
											{
												t.DisplayName += noggingBlockVm.GetIndexString();
											}
										}

										// Nested entries sit in each rule parameter's ValueObject
										// when it is an ObservableCollectionEx of
										// IRuleParameterExtendedProvider. The as cast skips any
										// other value type.
										if (t is DoubleTabOpeningRuleParameterProviderBase doubleTabProvider)
										{
											try
											{
												foreach (var ruleParameter in doubleTabProvider.RuleParameters)
												{
														var valueObject = ruleParameter.ValueObject as ObservableCollectionEx<IRuleParameterExtendedProvider>;

														if (valueObject != null)
													{
														foreach (var t3 in valueObject)
														{
															// Nested entries skip CustomHeaderSill and
															// CustomDisplayName. Unlike the outer level, they
															// are renamed even when tagged
															// JoinedOpeningBottomTrimmer or
															// JoinedTrimmerCustomType.
															if (t3 != null && t3.TAG != "CustomHeaderSill" && t3.TAG != "CustomDisplayName")
															{
																t3.DisplayName = GetTabName(Ct, t3.TAG, t3.GroupName, t3.StudsType, mt);


																if (t3 is NoggingInfoVM t3info)
																{
																	t3.DisplayName += NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(t3info.Index);
																}

																if (t3 is NoggingBlockVm noggingBlockVm)
																{
																	t3.DisplayName += noggingBlockVm.GetIndexString();
																}
															}
														}
													}
												}
											}
											catch { }
										}
									}
								} 
							}
						}
						catch { }
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Returns the name StudTypeUtilities gives for the stud type, configuration, material and
		/// tab tag. It falls back to defaultValue when the stud type is INVALID, when the lookup
		/// throws, or when the result is null, empty or whitespace.
		/// </summary>
		private string GetTabName(Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
		{
			try
			{
				if (st != StudType.INVALID)
				{
					var result = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);

					if (!string.IsNullOrWhiteSpace(result))
						return result;
				}
			}
			catch { }


			return defaultValue;
		}
	}
}
