using System.Windows;

namespace DalleTor.Revit.SmartWalls.UI.Views
{
    /// <summary>
    /// Dialog that lists the horizontal planes a wall can be split at; its view model closes it.
    /// </summary>
    public partial class HorizontalPlanesSelectionView : Window
    {
        public HorizontalPlanesSelectionView()
        {
            InitializeComponent();
        }

        public void CloseView(bool result)
        {
            DialogResult = result;
        }
    }
}
