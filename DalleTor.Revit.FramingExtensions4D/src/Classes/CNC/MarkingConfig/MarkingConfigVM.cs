using System.ComponentModel;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using DalleTor.Common.Filtering.Model;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// The CNC marking configuration: the marking rules of the frame and of each kind of member,
    /// and the three filters of each filtered category. Saved per user in one XML file.
    /// </summary>
    public class MarkingConfigVM : INotifyPropertyChanged
    {
        public const string FileName = "CncMarkingConfiguration.xml";

        public event PropertyChangedEventHandler PropertyChanged;

        private CNCMarkingRuleByParameters _frameMarkingRules;

        public CNCMarkingRuleByParameters FrameMarkingRules
        {
            get => _frameMarkingRules;
            set
            {
                _frameMarkingRules = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FrameMarkingRules)));
            }
        }

        public CNCMarkingRule PlatesMarkingRules { get; set; } = new CNCMarkingRule();
        public CNCMarkingRule StudsMarkingRules { get; set; } = new CNCMarkingRule();
        public CNCMarkingRule CltPanelsMarkingRules { get; set; } = new CNCMarkingRule();
        public CNCMarkingRule WoodenDetailsMarkingRules { get; set; } = new CNCMarkingRule();

        public TypesFilter FilterRules { get; set; }
        public TypesFilter FilterCltPanelsRules { get; set; }
        public TypesFilter FilterPartsRules { get; set; }
        public TypesFilter FilterDetailsRules { get; set; }

        [XmlIgnore] public FilteringBy3ViewModel<Element, Parameter, object> FilteringVM { get; set; }
        [XmlIgnore] public FilteringBy3ViewModel<Element, Parameter, object> FilteringCltPanelsVm { get; set; }
        [XmlIgnore] public FilteringBy3ViewModel<Element, Parameter, object> FilteringPartsVM { get; set; }
        [XmlIgnore] public FilteringBy3ViewModel<Element, Parameter, object> FilteringDetailsVM { get; set; }

        /// <summary>
        /// Saves the configuration, with the filters as the filter editors hold them.
        /// </summary>
        public void Save()
        {
            FilterRules = FilteringVM?.ToTypesFilter() ?? FilterRules;
            FilterCltPanelsRules = FilteringCltPanelsVm?.ToTypesFilter() ?? FilterCltPanelsRules;
            FilterPartsRules = FilteringPartsVM?.ToTypesFilter() ?? FilterPartsRules;
            FilterDetailsRules = FilteringDetailsVM?.ToTypesFilter() ?? FilterDetailsRules;
            ApplicationData.SerializeXml(this, FileName);
        }

        /// <summary>
        /// The saved configuration, or a new one when none is saved.
        /// </summary>
        public static MarkingConfigVM Load()
        {
            return ApplicationData.DeserializeXml(typeof(MarkingConfigVM), FileName, true) as MarkingConfigVM ?? new MarkingConfigVM();
        }
    }
}
