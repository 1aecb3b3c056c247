/*
 * Exposes an additional horizontal member's settings for binding. Offset reads and writes the
 * wrapped data object directly and notifies the view after each write.
 */
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    /// <summary>
    /// The settings of one additional horizontal member in its editor; edits change the member's
    /// data directly.
    /// </summary>
    public class HorAdditionalElementVM : BindableBase
    {
        public FormShowReason showReason;

        /// <summary>
        /// Only the settings are kept; the other arguments are not stored.
        /// </summary>
        public HorAdditionalElementVM(AdditionalElementCreateData settings, TypesFilter typesFilter, bool enableFormulasForWoodElements,
            ConfigurationType configurationType, TotalFrame frame)
        {
            Settings = settings;
        }

        public AdditionalElementCreateData Settings { get; }

        public double Offset
        {
            get => Settings.Offset;
            set
            {
                // Writes and notifies even when the value is unchanged, unlike a SetProperty call.
                Settings.Offset = value;
                OnPropertyChanged();
            }
        }
    }
}
