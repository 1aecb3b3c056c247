/*
 * Builds the tree of rule tabs shown in the smart-details configuration window for one
 * SmartDetailsConfiguration. The constructor stores the configuration and the tree filter
 * settings, subscribes to the configuration's PropertyChanged, then runs InitTabs. InitTabs walks
 * each group of rules the configuration returns, wraps every rule in a tab provider, and adds one
 * node per group through InitTreeNode. The configuration's element category and the filter
 * settings decide which nodes and tabs are visible and which image folder is used. The nodes are
 * then reordered by the configuration's placement order, and SettingsChanged refreshes tab images
 * once at the end and again on every later property change.
 */
using System;
using System.Linq;
using System.Text;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Wpf.Extensions.ObservableCollections;
using WPF_DOC_HACk = DalleTor.Revit.FramingExtensions4D.Forms.WPF_DOC_HACk;
using System.Windows;
using System.ComponentModel;
using Ac.Mui;
using Localization = Ac.Mui.Localization;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM
{
    /// <summary>
    /// Fills the TreeNodes collection inherited from TreeWindowVM; every node is created during
    /// construction, and none are added or removed afterwards.
    /// </summary>
    public class ConfigurationTreeWindowVM:TreeWindowVM
    {
        #region Constructor
        /// <summary>
        /// Loads the tree filter settings from FilterSmartDetailsTreeViewModelRepository and passes
        /// them to the two-argument constructor, which replaces a null Value with default settings.
        /// </summary>
        public ConfigurationTreeWindowVM(SmartDetailsConfiguration sas)
            :this(sas,new FilterSmartDetailsTreeViewModelRepository().Get().Value)
        {
        }
        /// <summary>
        /// Both constructor paths overwrite this initial instance with the sas argument before
        /// InitTabs reads it.
        /// </summary>
        private SmartDetailsConfiguration _sas= new SmartDetailsConfiguration();
        
        public ConfigurationTreeWindowVM(SmartDetailsConfiguration sas, FilterSmartDetailsTreeViewModel filterTreeViewSettings)
        {
            _filterSmartDetailsTreeViewSettings = filterTreeViewSettings;
            // With default settings as a fallback, InitTabs and InitTreeNode can read
            // HideLineBased and ShowOnlyNodesWithInsertDetails without null checks.
            if (_filterSmartDetailsTreeViewSettings is null)
            {
                _filterSmartDetailsTreeViewSettings = new FilterSmartDetailsTreeViewModel();
            }
            // sas must not be null, because the subscription on the next line dereferences it. It
            // is stored and subscribed before InitTabs, which reads its category and rules and
            // ends by calling SettingsChanged.
            _sas = sas;
            _sas.PropertyChanged += SettingsChanged;
            InitTabs();
        }
        #endregion

        #region RDOC
        private WPF_DOC_HACk _RDOC;
        public WPF_DOC_HACk RDOC
        {
            get { return _RDOC; }
            set { _RDOC = value; }
        }
        #endregion

        #region SAS
        /// <summary>
        /// The setter only replaces the field. Tabs already built keep the rule objects of the
        /// configuration given to the constructor, and only that instance's PropertyChanged raises
        /// SettingsChanged.
        /// </summary>
        public SmartDetailsConfiguration SAS
        {
            get { return _sas; }
            set { _sas = value; }
        }
        #endregion

        #region _filterSmartDetailsTreeViewSettings
        /// <summary>
        /// Never null after construction. InitTabs reads HideLineBased from it, and InitTreeNode
        /// reads ShowOnlyNodesWithInsertDetails.
        /// </summary>
        private FilterSmartDetailsTreeViewModel _filterSmartDetailsTreeViewSettings;

        #endregion
        #region InitTabs
        /// <summary>
        /// Adds nodes in a fixed order: horizontal line side, line end, line height, line height
        /// copy, vertical line side, point side, point end, point height, the optional split node,
        /// and then the configuration group. The reorderer then rearranges them. Each node carries
        /// its SmartDetailsTreeNodeType name in TAG.
        /// </summary>
        private void InitTabs()
        {
            // Pack URI folder for the node images. The same file names are appended to whichever
            // folder is chosen, so each category folder needs those file names.
            var imagesPath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tree\\";
            // These category flags drive both the image folder and the node and tab visibility
            // below. For the fabrication-parts test, the category name is first converted to a
            // built-in category.
            var isMepCategory = ConfigurationsGroupingByCategory.GetMepSystemsCategories().Contains(_sas.ElementCategory);
            var isMepFittingCategory = false;
            var isFabricationPartsCategory = SmartDetailSupportedCategories.IfFabricationParts(SmartDetailSupportedCategories.GetBuiltInCategoryFromName((_sas.ElementCategory)));
            // The fitting test runs only inside the MEP branch, so isMepFittingCategory can be
            // true only for MEP categories. Fittings use the Mep\Fitting folder, and other MEP
            // categories use Mep.
            if (isMepCategory)
            {
                imagesPath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tree\\Mep\\";
                isMepFittingCategory = ConfigurationsGroupingByCategory.GetMepSystemsFittingsCategories().Contains(_sas.ElementCategory);
                if (isMepFittingCategory)
                {
                    imagesPath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tree\\Mep\\Fitting\\";
                }
            }

            // For categories in the swap list, the end and top/bottom captions and images trade
            // places on the line and point nodes. The rule lists and node types stay where they
            // are.
            var swapTopEnd = SmartDetailsGlobalSettings.GetSwapEndTopCategoryNames().Contains(SAS.ElementCategory);
            ObservableCollectionEx<ITreeViewTabProvider> localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            var tabIndex = 0;
            // Each group follows the same pattern: a fresh collection, tabIndex reset to 0, each
            // rule told its position through SelectedTabIndex, and a 1-based caption. For example,
            // the third rule gets SelectedTabIndex 2 and the caption "Detail Priority 3".
            foreach (var rule in SAS.GetHorizontalLineSideRules())
            {
                rule.SelectedTabIndex = tabIndex;
                localTreesViewitemSource.Add(new LineSideFacesTabProvider
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                    IsVisible = !isMepCategory
                });
                tabIndex++;
            }
            // Line-based nodes start visible only outside MEP categories and only when the filter
            // does not hide line-based nodes; InitTreeNode may hide them further.
            InitTreeNode(localTreesViewitemSource, 
                imagesPath + "LineSideFacesTree.png", "treenodeLineSideBased", !isMepCategory && !_filterSmartDetailsTreeViewSettings.HideLineBased,
                SmartDetailsTreeNodeType.HorizontalLineSideRules);
            
            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            foreach (var rule in SAS.GetLineEndRules())
            {
                rule.SelectedTabIndex = tabIndex;
                // Line end, line height, vertical side and point side/end tabs are hidden for
                // fabrication parts. The horizontal side tabs above are hidden for MEP categories
                // instead.
                localTreesViewitemSource.Add(new LineEndFacesTab
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                    IsVisible = !isFabricationPartsCategory
                });
                tabIndex++;
            }
            // Example: for a swap category, the LineEndRules node gets the
            // "treenodeLineTopBottomBased" caption and LineTopBottomFacesTree.png, and the height
            // node below gets the end caption and image.
            var treeNodeName = swapTopEnd ? "treenodeLineTopBottomBased" : "treenodeLineEndBased";
            var imagePath = swapTopEnd ? imagesPath + "LineTopBottomFacesTree.png" : imagesPath + "LineEndFacesTree.png";
            InitTreeNode(localTreesViewitemSource,
                imagePath, treeNodeName, !isMepCategory && !_filterSmartDetailsTreeViewSettings.HideLineBased,
                SmartDetailsTreeNodeType.LineEndRules);

            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            foreach (var rule in SAS.GetLineHeightRules())
            {
                rule.SelectedTabIndex = tabIndex;
                localTreesViewitemSource.Add(new LineTopBottomBasedTab
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                    IsVisible = !isFabricationPartsCategory
                });
                tabIndex++;
            }
            treeNodeName = swapTopEnd ? "treenodeLineEndBased" : "treenodeLineTopBottomBased";
            imagePath = swapTopEnd ? imagesPath + "LineEndFacesTree.png" : imagesPath + "LineTopBottomFacesTree.png";
            InitTreeNode(localTreesViewitemSource,
                imagePath, treeNodeName, !isMepCategory && !_filterSmartDetailsTreeViewSettings.HideLineBased,
                SmartDetailsTreeNodeType.LineHeightRules);

            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            foreach (var rule in SAS.GetLineHeightRulesCopy())
            {
                rule.SelectedTabIndex = tabIndex;
                // Every copied height rule has its maximal-gap option switched off before its tab
                // is built. These copy tabs do not set IsVisible, so they keep the tab type's
                // default.
                rule.ConnTypeSettings.IsEnabledMaximalGap = false;
                localTreesViewitemSource.Add(new LineTopBottomBasedCopyTab
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                });
                tabIndex++;
            }
            InitTreeNode(localTreesViewitemSource,
                imagesPath + "LineTopBottomRotatedFacesTree.png", "treenodeLineTopBottomBasedCopy", !isMepCategory&&!_filterSmartDetailsTreeViewSettings.HideLineBased,
                SmartDetailsTreeNodeType.LineHeightRulesCopy);



            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            foreach (var rule in SAS.GetVerticalLineSideRules())
            {
                rule.SelectedTabIndex = tabIndex;
                localTreesViewitemSource.Add(new LineVerticalSideFacesTab()
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                    IsVisible = !isFabricationPartsCategory
                });
                tabIndex++;
            }
            InitTreeNode(localTreesViewitemSource,
                imagesPath + "LineVerticalSideFacesTree.png", "treenodeLineSideBased", !isMepCategory && !_filterSmartDetailsTreeViewSettings.HideLineBased,
                SmartDetailsTreeNodeType.VerticalLineSideRules);


            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            foreach (var rule in SAS.GetPointSideRules())
            {
                rule.SelectedTabIndex = tabIndex;
                localTreesViewitemSource.Add(new PointSideFacesTab
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                    IsVisible = !isFabricationPartsCategory
                });
                tabIndex++;
            }
            // Point side and end nodes are hidden for MEP fittings and fabrication parts. Unlike
            // line-based nodes, they are not hidden for other MEP categories or by HideLineBased.
            InitTreeNode(localTreesViewitemSource,
                imagesPath + "PointSideFacesTree.png", "treenodePointBasedSideFace", !isMepFittingCategory && !isFabricationPartsCategory,
                SmartDetailsTreeNodeType.PointSideRules);

            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            foreach (var rule in SAS.GetPointEndRules())
            {
                rule.SelectedTabIndex = tabIndex;
                localTreesViewitemSource.Add(new PointEndFacesTab()
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}",Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1),
                    IsVisible = !isFabricationPartsCategory
                });
                tabIndex++;
            }
            treeNodeName = swapTopEnd ? "treenodePointBasedTopBottomFaces" : "treenodePointBasedEndFaces";
            imagePath = swapTopEnd ? imagesPath + "PointTopBottomFacesTree.png" : imagesPath + "PointEndFacesTree.png";
            InitTreeNode(localTreesViewitemSource,
                imagePath, treeNodeName, !isMepFittingCategory && !isFabricationPartsCategory,
                SmartDetailsTreeNodeType.PointEndRules);




            localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabIndex = 0;
            // Both flags are passed as false here, while the split node below asks for true, true.
            foreach (var rule in SAS.GetPointHeightRules(false, false))
            {
                rule.SelectedTabIndex = tabIndex;
                localTreesViewitemSource.Add(new PointBasedTabProvider
                {
                    Data = rule,
                    DisplayName = string.Format("{0} {1}", Localization.GetString("labelDetailPriority", "Detail Priority"), tabIndex + 1)
                });
                tabIndex++;
            }
            treeNodeName = swapTopEnd ? "treenodePointBasedEndFaces" : "treenodePointBasedTopBottomFaces";
            imagePath = swapTopEnd ? imagesPath + "PointEndFacesTree.png" : imagesPath + "PointTopBottomFacesTree.png";
            // The point height node is always passed as visible, so only the insert-details filter
            // in InitTreeNode can hide it.
            InitTreeNode(localTreesViewitemSource,
                imagePath, treeNodeName, true,
                SmartDetailsTreeNodeType.PointHeightRules);

            
            //
            //PointBasedSplit
            //
            if (isMepCategory && !isMepFittingCategory)
            {
                // Built only for MEP categories that are not fittings: a second point-height node
                // whose rules are marked IsSplitRule and captioned "Split Priority n". It carries
                // the same node type tag as the ordinary point height node.
                localTreesViewitemSource = new ObservableCollectionEx<ITreeViewTabProvider>();
                tabIndex = 0;
                foreach (var rule in SAS.GetPointHeightRules(true, true))
                {
                    rule.SelectedTabIndex = tabIndex;
                    rule.IsSplitRule = true;
                    localTreesViewitemSource.Add(new PointBasedTabProvider
                    {
                        Data = rule,
                        DisplayName = string.Format("Split Priority {0}", tabIndex + 1)
                    });
                    tabIndex++;
                }
                treeNodeName = "treenodePointBasedSplitTopBottomFaces";
                imagePath = imagesPath + "PointBasedSplitTree.png";
                InitTreeNode(localTreesViewitemSource,
                    imagePath, treeNodeName, true,
                    SmartDetailsTreeNodeType.PointHeightRules);
            }
            //Configuration Group Node
            var configurationGroupNodeName = Localization.GetString("globalCaptionConfigurationGroup");
            ObservableCollectionEx<ITreeViewTabProvider> configurationGroupSource = new ObservableCollectionEx<ITreeViewTabProvider>();
            // This node holds a single tab bound to the configuration's group and the group
            // repository.
            configurationGroupSource.Add(new Tabs.ConfigurationGroup.ConfigurationGroupTab(){Data = new Tabs.ConfigurationGroup.ConfigurationGroupVm(_sas.ConfigurationGroup,ConfigurationsGroupRepository.GetRepository())});

            // Created directly rather than through InitTreeNode, so the insert-details filter
            // never hides this node and its Data stays unset.
            TreeViewNodeProvider configurationGroupNode = new TreeViewNodeProvider(configurationGroupNodeName, configurationGroupSource, configurationGroupNodeName)
            {
                ImageResourceName = imagesPath + "ConfigGroupTree.png",
                TextBlockWidth = 85,
                TAG = SmartDetailsTreeNodeType.ConfigurationGroup.ToString(),
            };
            TreeNodes.Add(configurationGroupNode);

            var reorderer = new SmartDetailsTreeNodesDragDropReorderer(SAS.PlacementOrder);
            // Reorder returns the collection to use, so TreeNodes is replaced with its result,
            // ordered by the configuration's PlacementOrder.
            TreeNodes = reorderer.Reorder(TreeNodes);
            // Runs the image refresh once for the freshly built tabs, since no property change has
            // been raised yet.
            SettingsChanged(null,null);
        }

        /// <summary>
        /// Wraps one group of tabs in a tree node with a localized caption, Data set to the whole
        /// configuration, and TAG set to the node type name. The node is appended to TreeNodes, so
        /// the order of calls sets the order before reordering.
        /// </summary>
        private void InitTreeNode(ObservableCollectionEx<ITreeViewTabProvider> rules, string imagePath, string displaNameKey,bool isVisible,SmartDetailsTreeNodeType treeNodeType)
        {
            // When only nodes with inserted details should show, a node that would otherwise be
            // visible stays visible only if at least one tab's rule has InsertDetails set. Tabs
            // whose Data is not an SDRule are ignored, and a group with no rules is hidden. A node
            // already passed as hidden stays hidden.
            if (_filterSmartDetailsTreeViewSettings.ShowOnlyNodesWithInsertDetails & isVisible)
            {
                isVisible = rules.Select(x => x.Data as SDRule).Where(x=>!(x is null)).Any(x=>x.DetailSettings.InsertDetails);

            }
                string nodeName = Localization.GetString(displaNameKey);
            TreeViewNodeProvider node = new TreeViewNodeProvider(nodeName, rules, nodeName)
            {
                ImageResourceName = imagePath,
                TextBlockWidth = 85,
                Data = _sas,
                IsVisible = isVisible,
                TAG = treeNodeType.ToString(),
            };
            TreeNodes.Add(node);
        }
        /// <summary>
        /// Handles every property change of the configuration and is also called once from InitTabs
        /// with null arguments; sender and e are not read.
        /// </summary>
        public void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                foreach (var treeNode in TreeNodes)
                {
                    foreach (var tab in treeNode.TabsProvider)
                    {
                        try
                        {
                            // Looked up by name through reflection, so any tab type with a public
                            // RefreshTabImages that takes the configuration takes part, and tabs
                            // without it are skipped. An exception from one tab is caught, so the
                            // remaining tabs still refresh.
                            var refreshTabImagesMethod = tab.GetType().GetMethod("RefreshTabImages");
                            if(refreshTabImagesMethod!=null)
                            {
                                refreshTabImagesMethod.Invoke(tab,new object[] { SAS });
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {
            }
            
            
            
        }
        #endregion

    }
}
