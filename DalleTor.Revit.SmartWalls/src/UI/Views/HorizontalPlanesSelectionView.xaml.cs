/*
 * Dialog whose button captions and the Name and Offset column headers come from Localization.
 * CloseView sets DialogResult, which closes a window opened with ShowDialog and makes ShowDialog
 * return that value.
 */
using System.Windows;
using Localization = Ac.Mui.Localization;

namespace DalleTor.Revit.SmartWalls.UI.Views
{
    /// <summary>
    /// Dialog that lists the horizontal planes a wall can be split at; its view model closes it.
    /// </summary>
    public partial class HorizontalPlanesSelectionView : Window
    {
        public HorizontalPlanesSelectionView()
        {
            // The named buttons and columns exist only after InitializeComponent, so the captions
            // must be set after this call.
            InitializeComponent();

            buttonPick.Content = Localization.GetString("buttonPick");
            buttonAll.Content = Localization.GetString("buttonAll");
            buttonNone.Content = Localization.GetString("buttonNone");
            buttonInvert.Content = Localization.GetString("buttonInvert");
            buttonOk.Content = Localization.GetString("buttonOk");
            buttonCancel.Content = Localization.GetString("buttonCancel");
            columnName.Header = Localization.GetString("globalCaptionName");
            columnOffset.Header = Localization.GetString("labelOffset");
        }

        public void CloseView(bool result)
        {
            // In WPF, setting DialogResult throws InvalidOperationException unless the window was
            // opened with ShowDialog.
            DialogResult = result;
        }
    }
}
