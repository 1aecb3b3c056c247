/*
 * Code-behind of the interlock split settings window: the constructor shows or hides the
 * repository panel, puts localized texts on buttons, labels and the equal-interlock check box, and
 * binds that box to the view model's WallInterlockSettingWrapper.Type. On load a validating view
 * model is told its view is ready, and CloseView ends the dialog.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Localization = Ac.Mui.Localization;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.SmartWalls.UI.InterlockSplit
{
    /// <summary>
    /// The window of the interlock settings: the repository of configurations when asked for,
    /// the setting of the bound view model's WallInterlockSettingWrapper, OK and Cancel.
    /// </summary>
    public partial class InterlockSplitSettingMainView : Window
    {
        public InterlockSplitSettingMainView(bool showRepository)
        {
            InitializeComponent();

            // Collapsed rather than Hidden, so the absent repository panel takes no layout space.
            repositoryPanel.Visibility = showRepository ? Visibility.Visible : Visibility.Collapsed;
            buttonSave.Content = Localization.GetString("buttonSave");
            buttonSaveAs.Content = Localization.GetString("buttonSaveAs");
            buttonRename.Content = Localization.GetString("buttonRename");
            labelTopToothHeight.Text = Localization.GetString("labelTopToothHeight");
            labelTopToothLength.Text = Localization.GetString("labelTopToothLength");
            labelVerticalGap.Text = Localization.GetString("labelVerticalGap");
            labelHorizontalGap.Text = Localization.GetString("labelHorizontalGap");
            settingView.checkBoxEqualH.Content = Localization.GetString("labelEqualInterlock");
            // The binding names no source, so it resolves against the DataContext the check box
            // inherits from the window.
            settingView.checkBoxEqualH.SetBinding(ToggleButton.IsCheckedProperty, new Binding("WallInterlockSettingWrapper.Type"));
            buttonOk.Content = Localization.GetString("buttonOk");
            buttonCancel.Content = Localization.GetString("buttonCancel");
        }

        /// <summary>
        /// Closes the dialog with the view model's result.
        /// </summary>
        public void CloseView(bool result)
        {
            // On a window opened with ShowDialog, this closes it and makes ShowDialog return
            // result.
            DialogResult = result;
        }

        /// <summary>
        /// A null DataContext, or one that isn't a ViewModelBaseWithUIValidation, is skipped.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModelBaseWithUIValidation)?.ViewLoaded();
        }
    }
}
