/*
 * WPF user control whose layout lives in its paired XAML markup; the code-behind adds no logic.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.Services.Parameters.AssemblyDimensions {
    
    
    /// <summary>
    /// CalculateAssemblyDimensionsSettings
    /// </summary>
    public partial class CalculateAssemblyDimensionsSettings : System.Windows.Controls.UserControl {
        
        public CalculateAssemblyDimensionsSettings() {
            // Loads that markup into this control; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
