/*
 * Holds one node of the framing configuration tree as a bindable object. Name, ImageResourceName
 * and IsVisible raise change notices through SetProperty, while TAG and the RuleParamProvider
 * collection are plain properties.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Wpf.Extensions.Base;
using DalleTor.Wpf.Extensions.ObservableCollections;

namespace DalleTor.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// One node of the framing configuration tree: its caption, icon and visibility, and the
    /// setting rows it shows.
    /// </summary>
    public class NameIRuleParameterProviderExtended : BindableBase
    {
        private string _name;
        private string _imageResourceName;
        /// <summary>
        /// Nodes start visible; only an explicit false hides one.
        /// </summary>
        private bool _isVisible = true;

        public string TAG { get; set; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string ImageResourceName
        {
            get => _imageResourceName;
            set => SetProperty(ref _imageResourceName, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public ObservableCollectionEx<IRuleParameterExtendedProvider> RuleParamProvider { get; set; } =
            new ObservableCollectionEx<IRuleParameterExtendedProvider>();
    }
}
