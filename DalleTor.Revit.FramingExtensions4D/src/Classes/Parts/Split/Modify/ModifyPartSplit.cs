/*
 * Lets the user pick one Part that sits in a host object and work out which layer and side it is
 * on and how its host wall is joined at each end. It then opens a configuration form, seeded with
 * the part's stored split configuration, and re-splits the part with the edited result.
 * PromptToModifyPartSplit runs as a loop. It takes the current selection or prompts, initialises
 * split data for the part's host, finds the part's layer, builds a PartMetadata from join info,
 * and picks a configuration. Cancelling the form ends the loop, while an unmatched layer or an
 * unsuccessful split leads to a fresh prompt. The chosen configuration replaces
 * SheathingConfigRepository before ResetAndSplitSelectedPart runs.
 */
using DalleTor.ElementUtils;
using DalleTor.ElementUtils.PartUtilities;
using DalleTor.Repository.Configuration;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Parts;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Sheathing;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;
using DalleTor.Revit.FramingExtensions4D.FramingJoins.JoinTypes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;
using System.Linq;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify
{
    /// <summary>
    /// Interactive command layer over PartSplitter: it keeps the UI document for selection and
    /// prompts, and one filter that limits both the selection read and the pick to parts in host
    /// objects.
    /// </summary>
    public class ModifyPartSplit : PartSplitter
    {
        private readonly UIDocument _uiDoc;
        private readonly ISelectionFilter _selectionFilter;
        public ModifyPartSplit(UIDocument uiDoc) : base(uiDoc.Document)
        {
            _uiDoc = uiDoc;
            _selectionFilter = new PartInHostObjectFilter();
        }

        /// <summary>
        /// Returns Succeeded only after a split succeeds, and Cancelled when the form is dismissed
        /// or no part is obtained. Any other failure along the way just asks for another part.
        /// </summary>
        public Result PromptToModifyPartSplit()
        {
            // The first pass keeps the current selection, so a single preselected part is used
            // without a prompt.
            var partToModify = GetPartToModify(clearSelection: false);

            while (partToModify is not null)
            {
                var hostObject = partToModify.GetPartsHost();
                var framingHost = new FramingHost(hostObject);
                // Called on every pass with this part as the only target, because each newly
                // picked part may belong to a different host.
                InitData([partToModify], hostObject.GetAllParts(), framingHost);

                var sameSideLayersAndParts = GetLayersAndPartsOnSameSide(partToModify);
                // An empty side list, or no layer holding this part, gives null here, and the loop
                // then asks for another part.
                var layer = sameSideLayersAndParts.FirstOrDefault(x => x.Parts.Any(p => p.Id == partToModify.Id));

                if (layer is not null)
                {
                    // A second lookup, including non-assembly layers, supplies the layer
                    // configuration view model that the configuration picker needs.
                    var layersAndParts = framingHost.GetSheathingPartsWithLinkInfo(includeNonAssemblyLayers: true);
                    var layerWithLayerLinkInfoAndParts = layersAndParts.Find(x => x.Parts.Any(p => p.Id == partToModify.Id));

                    if (layerWithLayerLinkInfoAndParts is not null)
                    {
                        // PartMetadata takes only the IsFirst flag from this result and pairs it
                        // with the start and end join info fields, so the form can tell how the
                        // wall ends are joined.
                        var partJoinInfo = GetPartJoinInfo(framingHost, sameSideLayersAndParts, layer.IsInternalSheathing, layer, partToModify, true);
                        var partMetadata = new PartMetadata(layer.IsExternalSheathing, partJoinInfo.IsFirst, _startJoinInfo, _endJoinInfo);
                        // A null result means the form was cancelled, failed or found no
                        // configuration. All three end the command with Cancelled instead of
                        // prompting again.
                        var partOrSheathingConfiguration = PickPartOrSheathingConfiguration(layerWithLayerLinkInfoAndParts, partToModify, partMetadata);

                        if (partOrSheathingConfiguration is not null)
                        {
                            // Replacing the repository with one that wraps only the chosen
                            // configuration makes the split below use exactly what the user
                            // confirmed.
                            SheathingConfigRepository = new DummyPartOrSheathingRepository(partOrSheathingConfiguration);

                            // A split that does not return Succeeded is not reported. Control
                            // falls through to a new prompt.
                            if (ResetAndSplitSelectedPart(partToModify, _uiDoc.Document) is Result.Succeeded)
                                return Result.Succeeded;
                        }
                        else
                            return Result.Cancelled;
                    }
                }

                // Clearing the selection first stops the same part from being read back from the
                // selection, so the user is always prompted here.
                partToModify = GetPartToModify(clearSelection: true);
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// Returns the whole list for the side holding the part, checked in the order external,
        /// internal, then non-sheathing. The first list that matches wins, and an empty list is
        /// returned when none contains the part's Id.
        /// </summary>
        private List<LayerAndParts> GetLayersAndPartsOnSameSide(Part partToModify)
        {
            if (ExternalSheathingLayersAndParts.Any(x => x.Parts.Any(p => p.Id == partToModify.Id)))
            {
                return ExternalSheathingLayersAndParts;
            }

            if (InternalSheathingLayersAndParts.Any(x => x.Parts.Any(p => p.Id == partToModify.Id)))
            {
                return InternalSheathingLayersAndParts;
            }

            if (NonSheathingLayersAndParts.Any(x => x.Parts.Any(p => p.Id == partToModify.Id)))
            {
                return NonSheathingLayersAndParts;
            }

            return [];
        }

        /// <summary>
        /// Carries a part's side, its first-layer flag and its wall-0 join types at the start and
        /// end of the wall. Every predicate below is true when either end matches, and the end is
        /// checked only when the start does not. All predicates read both join infos, so a null
        /// StartJoinInfo or EndJoinInfo throws on the first call.
        /// </summary>
        public class PartMetadata
        {
            public bool IsExterior { get; }
            /// <summary>
            /// Only IsFirstLayer has a setter. Side and join info are fixed at construction.
            /// </summary>
            public bool IsFirstLayer { get; set; }
            public WallJoinInfo StartJoinInfo { get; }
            public WallJoinInfo EndJoinInfo { get; }

            public PartMetadata(bool isExterior, bool isFirstLayer, WallJoinInfo startJoinInfo, WallJoinInfo endJoinInfo)
            {
                IsExterior = isExterior;
                IsFirstLayer = isFirstLayer;
                StartJoinInfo = startJoinInfo;
                EndJoinInfo = endJoinInfo;
            }

            /// <summary>
            /// True for L, LI, FLE or FLI at either end. Example: start T and end LI gives true,
            /// because the start falls to the default arm and the end matches LI.
            /// </summary>
            public bool IsPartOnWallWithLConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.L => true,
                    WallJoinType.LI => true,
                    WallJoinType.FLE => true,
                    WallJoinType.FLI => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.L => true,
                        WallJoinType.LI => true,
                        WallJoinType.FLE => true,
                        WallJoinType.FLI => true,
                        _ => false
                    }
                };
            }

            /// <summary>
            /// The inner-corner subset of the L family: LI or FLI at either end.
            /// </summary>
            public bool IsPartOnWallWithInnerCornerLConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.LI => true,
                    WallJoinType.FLI => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.LI => true,
                        WallJoinType.FLI => true,
                        _ => false
                    }
                };
            }

            /// <summary>
            /// The outer-corner subset: L or FLE. Together with the inner subset it covers exactly
            /// the four types of IsPartOnWallWithLConnection.
            /// </summary>
            public bool IsPartOnWallWithOuterCornerLConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.L => true,
                    WallJoinType.FLE => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.L => true,
                        WallJoinType.FLE => true,
                        _ => false
                    }
                };
            }

            /// <summary>
            /// True for V, VI, VFE or VFI at either end. It splits into the inner pair VI/VFI and
            /// the outer pair V/VFE below.
            /// </summary>
            public bool IsPartOnWallWithVConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.V => true,
                    WallJoinType.VI => true,
                    WallJoinType.VFE => true,
                    WallJoinType.VFI => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.V => true,
                        WallJoinType.VI => true,
                        WallJoinType.VFE => true,
                        WallJoinType.VFI => true,
                        _ => false
                    }
                };
            }

            public bool IsPartOnWallWithInnerCornerVConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.VI => true,
                    WallJoinType.VFI => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.VI => true,
                        WallJoinType.VFI => true,
                        _ => false
                    }
                };
            }

            public bool IsPartOnWallWithOuterCornerVConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.V => true,
                    WallJoinType.VFE => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.V => true,
                        WallJoinType.VFE => true,
                        _ => false
                    }
                };
            }

            /// <summary>
            /// T family: T or FTI at either end.
            /// </summary>
            public bool IsPartOnWallWithTConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.T => true,
                    WallJoinType.FTI => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.T => true,
                        WallJoinType.FTI => true,
                        _ => false
                    }
                };
            }

            /// <summary>
            /// Covers the six F-prefixed end types F, FE, FS, FWS, FWE and FTS. The L, V and T join
            /// types are not among them.
            /// </summary>
            public bool IsPartOnWallWithAnyEndConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType switch
                {
                    WallJoinType.F => true,
                    WallJoinType.FE => true,
                    WallJoinType.FS => true,
                    WallJoinType.FWS => true,
                    WallJoinType.FWE => true,
                    WallJoinType.FTS => true,

                    _ => endJoinType switch
                    {
                        WallJoinType.F => true,
                        WallJoinType.FE => true,
                        WallJoinType.FS => true,
                        WallJoinType.FWS => true,
                        WallJoinType.FWE => true,
                        WallJoinType.FTS => true,
                        _ => false
                    }
                };
            }

            /// <summary>
            /// A narrower test than IsPartOnWallWithAnyEndConnection: only FS or FE at either end
            /// counts.
            /// </summary>
            public bool IsPartOnWallWithStartOrEndConnection()
            {
                return IsPartOnWallWithStartConnection() || IsPartOnWallWithEndConnection();
            }

            public bool IsPartOnWallWithStartConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType is WallJoinType.FS || endJoinType is WallJoinType.FS;
            }

            public bool IsPartOnWallWithEndConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType is WallJoinType.FE || endJoinType is WallJoinType.FE;
            }

            /// <summary>
            /// Checks FTS at either end only.
            /// </summary>
            public bool IsPartOnWallWithFreeStartConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType is WallJoinType.FTS || endJoinType is WallJoinType.FTS;
            }

            /// <summary>
            /// Checks plain F at either end only.
            /// </summary>
            public bool IsPartOnWallWithFreeEndConnection()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return startJoinType is WallJoinType.F || endJoinType is WallJoinType.F;
            }

            /// <summary>
            /// FLI is itself an inner-corner type, so this is true exactly when either end is FLI.
            /// With start FLI and end LI, both this and the long-end check below return true.
            /// </summary>
            public bool IsWallInnerCornerLConnectionWithButtEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithInnerCornerLConnection() && (startJoinType is WallJoinType.FLI || endJoinType is WallJoinType.FLI);
            }

            /// <summary>
            /// True exactly when either end is LI, because LI already satisfies the inner-corner
            /// check.
            /// </summary>
            public bool IsWallInnerCornerLConnectionWithLongEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithInnerCornerLConnection() && (startJoinType is WallJoinType.LI || endJoinType is WallJoinType.LI);
            }

            /// <summary>
            /// True exactly when either end is FLE.
            /// </summary>
            public bool IsWallOuterCornerLConnectionWithButtEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithOuterCornerLConnection() && (startJoinType is WallJoinType.FLE || endJoinType is WallJoinType.FLE);
            }

            /// <summary>
            /// True exactly when either end is L.
            /// </summary>
            public bool IsWallOuterCornerLConnectionWithLongEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithOuterCornerLConnection() && (startJoinType is WallJoinType.L || endJoinType is WallJoinType.L);
            }

            /// <summary>
            /// True exactly when either end is VFI.
            /// </summary>
            public bool IsWallInnerCornerVConnectionWithButtEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithInnerCornerVConnection() && (startJoinType is WallJoinType.VFI || endJoinType is WallJoinType.VFI);
            }

            /// <summary>
            /// True exactly when either end is VI.
            /// </summary>
            public bool IsWallInnerCornerVConnectionWithLongEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithInnerCornerVConnection() && (startJoinType is WallJoinType.VI || endJoinType is WallJoinType.VI);
            }

            /// <summary>
            /// True exactly when either end is VFE.
            /// </summary>
            public bool IsWallOuterCornerVConnectionWithButtEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithOuterCornerVConnection() && (startJoinType is WallJoinType.VFE || endJoinType is WallJoinType.VFE);
            }

            /// <summary>
            /// True exactly when either end is V.
            /// </summary>
            public bool IsWallOuterCornerVConnectionWithLongEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithOuterCornerVConnection() && (startJoinType is WallJoinType.V || endJoinType is WallJoinType.V);
            }

            /// <summary>
            /// True exactly when either end is FTI.
            /// </summary>
            public bool IsWallTConnectionWithButtEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithTConnection() && (startJoinType is WallJoinType.FTI || endJoinType is WallJoinType.FTI);
            }

            /// <summary>
            /// True exactly when either end is T.
            /// </summary>
            public bool IsWallTConnectionWithLongEnd()
            {
                var startJoinType = StartJoinInfo._wall0JoinType;
                var endJoinType = EndJoinInfo._wall0JoinType;

                return IsPartOnWallWithTConnection() && (startJoinType is WallJoinType.T || endJoinType is WallJoinType.T);
            }
        }

        /// <summary>
        /// Chooses the view-model type for the form. The sheathing model is used when the layer has
        /// no sheathing configuration assigned or its framing type is sheathing. The part model is
        /// used only when a configuration is assigned and the type is not sheathing.
        /// </summary>
        private PartOrSheathingConfiguration PickPartOrSheathingConfiguration(LayerWithLayerLinkInfoAndParts layerWithLayerLinkInfoAndParts, Part partToModify, PartMetadata partMetadata)
        {
            if (!layerWithLayerLinkInfoAndParts.LayerWithLinkInfo.LayerWithLinkInfo.HasSheathingConfigAssigned() || layerWithLayerLinkInfoAndParts.LayerWithLinkInfo.LayerWithLinkInfo.FramingLayerType.IsSheathing())
            {
                return PickConfigPanelingOrSheathing<SheathingConfigurationVM>(layerWithLayerLinkInfoAndParts.LayerWithLinkInfo.LayerWithLinkInfo, partToModify, partMetadata);
            }
            else
            {
                return PickConfigPanelingOrSheathing<PartConfigurationVM>(layerWithLayerLinkInfoAndParts.LayerWithLinkInfo.LayerWithLinkInfo, partToModify, partMetadata);
            }
        }

        /// <summary>
        /// Resolves a starting configuration, shows it in the modification form, and returns it
        /// updated only when the form returns true. Dismissal, no configuration found, and any
        /// exception all return null.
        /// </summary>
        private PartOrSheathingConfiguration PickConfigPanelingOrSheathing<T>(HostObjectLayerConfigVM layerConfigVM, Part partToModify, PartMetadata partMetadata)
            where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            try
            {
                // A configuration persisted on the part's split info takes priority. When one
                // exists, the repository fallbacks below are skipped entirely.
                var partOrSheathingConfiguration = GetPersistedConfigurationOrPickAnyFromDisk(partToModify);
                var repository = PartOrSheathingConfigurationVmRepository<T>.GetRepository();

                // The fallbacks run in order: the configuration named in the applied split info
                // (matched by name or GUID), then the layer's assigned sheathing configuration (by
                // name or GUID), then the repository's first entry. Each later step runs only if
                // the earlier one found nothing.
                if (partOrSheathingConfiguration == null)
                {
                    T config = default;
                    var appliedSplitInfo = new PartSplitInfoProvider().Provide(partToModify.GetPartsMostParentPart());

                    if (appliedSplitInfo?.AppliedSplitConfiguration != null)
                        config = repository.Configurations.FirstOrDefault(x => x.Item.ConfigurationName == appliedSplitInfo.AppliedSplitConfiguration.ConfigurationName || x.Item.GUID == appliedSplitInfo.AppliedSplitConfiguration.GUID)?.Item;

                    if (config == null)
                        config = repository.Configurations.FirstOrDefault(x => x.Item.ConfigurationName == layerConfigVM.SheathingConfigurationName || x.Item.GUID == layerConfigVM.SheathingConfigurationGUID)?.Item;

                    if (config == null)
                        config = repository.Configurations.FirstOrDefault()?.Item;

                    if (config is not null)
                    {
                        // The same config object is passed once as each view-model type; a failed
                        // as-cast passes null for that slot. The layer's framing type goes along
                        // with it.
                        partOrSheathingConfiguration = new PartOrSheathingConfiguration(config as SheathingConfigurationVM, config as PartConfigurationVM, layerConfigVM.FramingLayerType);
                    }
                }

                if (partOrSheathingConfiguration is not null)
                {
                    // The edited configuration becomes the default of a one-off repository, and
                    // the full list is rebuilt with it first. Example: repository entries A, B, C
                    // with default B become B, A, C. Removing by name keeps it from appearing
                    // twice.
                    var setRepository = new ModifySingePartOrSheathingConfigurationVmRepository<T>(partOrSheathingConfiguration);
                    var configurations = repository.Configurations.ToList();
                    var item = setRepository.GetDefaultConfig();

                    configurations.RemoveAll(x => x.Item.ConfigurationName == item.Item.ConfigurationName);
                    configurations.Insert(0, item);
                    setRepository.SetConfigurations = configurations;

                    // Only an explicit true from the form applies the edits. False or null falls
                    // through to return null, which the caller treats as cancellation.
                    if (TMainWindow2PartOrSheathingConfigurationShower.ShowFormForModification(new UIApplication(_uiDoc.Application.Application), setRepository, partMetadata) == true)
                    {
                        // Both slots are overwritten from the edited default, so the one that does
                        // not match its type ends up null.
                        partOrSheathingConfiguration.PanelingConfiguration = setRepository.GetDefaultConfig().Item as PartConfigurationVM;
                        partOrSheathingConfiguration.SheathingConfiguration = setRepository.GetDefaultConfig().Item as SheathingConfigurationVM;

                        // Called after both view models are assigned, so the division profile type
                        // is derived from the edited values.
                        partOrSheathingConfiguration.UpdateDivisionProfileType();
                        return partOrSheathingConfiguration;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user rather than propagated, and the method then returns
                // null.
                Ac.Gui.Forms.ExceptionHandler.Show(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the configuration stored on the split info of the part's most-parent part. Each
        /// non-null half then gets its post-deserialization data filled in. Returns null when there
        /// is no split info or no stored configuration.
        /// </summary>
        private static PartOrSheathingConfiguration GetPersistedConfigurationOrPickAnyFromDisk(Part partToModify)
        {
            var partOrSheathingConfiguration = new PartSplitInfoProvider().Provide(partToModify.GetPartsMostParentPart())?.Configuration;

            if (partOrSheathingConfiguration?.SheathingConfiguration != null)
            {
                ModifySingePartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>.OnDeserializedFillNeededData(partOrSheathingConfiguration.SheathingConfiguration);
            }

            if (partOrSheathingConfiguration?.PanelingConfiguration != null)
            {
                ModifySingePartOrSheathingConfigurationVmRepository<PartConfigurationVM>.OnDeserializedFillNeededData(partOrSheathingConfiguration.PanelingConfiguration);
            }

            return partOrSheathingConfiguration;
        }

        /// <summary>
        /// Selection rule: exactly one filtered selected part is used as is, none leads to a
        /// prompt, and more than one clears the selection and prompts. A prompt result that is not
        /// a Part yields null.
        /// </summary>
        public Part GetPartToModify(bool clearSelection = false, bool selectElementForFuture = false)
        {
            Part partToModify = null;

            if (clearSelection)
                _uiDoc.ClearSelection();

            // The filter limits the selection to parts in host objects before the cast, so
            // elements it rejects are never counted.
            var selectedElements = _uiDoc.GetElementsFromSelection(_selectionFilter).Cast<Part>().ToList();

            if (selectedElements.Count > 1)
            {
                _uiDoc.ClearSelection();
                selectedElements.Clear();
            }

            if (selectedElements.Count == 0)
            {
                var promptedItem = _uiDoc.PromptUserToSelectInModel(ObjectType.Element, _selectionFilter, "globalCaptionSelectPart".GetString());

                if (promptedItem is Part partData)
                {
                    partToModify = partData;
                }
            }
            else if (selectedElements.Count == 1)
            {
                partToModify = selectedElements[0];
            }

            // Optionally leaves the chosen part as the sole selection. PromptToModifyPartSplit
            // never asks for this, so the default leaves the selection as it is.
            if (selectElementForFuture && partToModify is not null)
                _uiDoc.Selection.SetElementIds([partToModify.Id]);

            return partToModify;
        }
    }
}
