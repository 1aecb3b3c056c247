/*
 * Opening configuration controller that refreshes controls for a material type. Its save handler
 * matches the WPF RoutedEventHandler signature.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel
{
    using System.Windows;

    using Autodesk.Revit.DB.Structure;

    public interface ITemporaryOpeningConfigOrOpeningToOpeningJoinManager
    {
        void RefreshControls(StructuralMaterialType mt);
        void btSave_Click(object sender, RoutedEventArgs e);
    }
}
