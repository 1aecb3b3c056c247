/*
 * Code-behind for a user control; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View;

/// <summary>
/// Interaction logic for MultiItemSelectModifyUpdateDelete.xaml
/// </summary>
public partial class MultiItemSelectModifyUpdateDelete : UserControl
{
    public MultiItemSelectModifyUpdateDelete()
    {
        InitializeComponent();
    }
}
