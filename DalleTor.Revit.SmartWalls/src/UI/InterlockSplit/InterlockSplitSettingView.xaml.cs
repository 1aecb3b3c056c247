/*
 * WPF user control whose code-behind only loads its layout, declared in markup.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.SmartWalls.UI.InterlockSplit
{
    /// <summary>
    /// Interaction logic for InterlockSplitSettingView.xaml
    /// </summary>
    public partial class InterlockSplitSettingView : UserControl
    {
        public InterlockSplitSettingView()
        {
            // Builds the markup's element tree; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
