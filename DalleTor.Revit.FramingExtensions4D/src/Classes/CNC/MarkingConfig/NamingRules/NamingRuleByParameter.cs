using System.Collections.Generic;
using System.Linq;
using DalleTor.BimCore.Models.NamingPartInfo;
using DalleTor.BimCore.Models.Parameters;
using DalleTor.Common.Model;
using DalleTor.CommonControls.UI.ItemsSelection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules
{
    /// <summary>
    /// A name made of parameter values, in the order of its parts.
    /// </summary>
    public class NamingRuleByParameter
    {
        public List<NamingPartParamInfo> NamingParts { get; set; } = new List<NamingPartParamInfo>();

        /// <summary>
        /// The rule's parts that are still available come selected, in the rule's order; the other
        /// available parameters can be chosen. Choosing changes the rule's parts.
        /// </summary>
        public static ListViewItemSelectionViewModel<NamingPartParamInfo> InitNamigRulesViewModel(NamingRuleByParameter namingRule, List<ParamInfo> availableParameters)
        {
            var viewModel = new ListViewItemSelectionViewModel<NamingPartParamInfo>();
            foreach (var part in namingRule.NamingParts.Where(x => availableParameters.Any(p => p.Uid == x.P?.Uid)))
            {
                viewModel.SelectedItems.Add(new DisplayModel<NamingPartParamInfo>(part.P.Uid, part.P.Name, part));
            }

            foreach (var parameter in availableParameters.Where(p => viewModel.SelectedItems.All(x => x.Id != p.Uid)))
            {
                viewModel.AvailableItems.Add(new DisplayModel<NamingPartParamInfo>(parameter.Uid, parameter.Name, new NamingPartParamInfo { P = parameter }));
            }

            viewModel.SelectedItems.CollectionChanged += (sender, e) =>
                namingRule.NamingParts = viewModel.SelectedItems.Select(x => x.Value).ToList();
            return viewModel;
        }
    }
}
