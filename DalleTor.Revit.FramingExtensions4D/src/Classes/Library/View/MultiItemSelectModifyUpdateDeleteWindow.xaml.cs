/*
 * Window that applies the MainWindowStyle resource after loading its XAML. Its button handler
 * closes it with DialogResult true, so ShowDialog returns true.
 */
using System.Windows;
using DalleTor.Wpf.Hack;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View;

/// <summary>
/// Interaction logic for MultiItemSelectModifyUpdateDeleteWindow.xaml
/// </summary>
public partial class MultiItemSelectModifyUpdateDeleteWindow : Window
{
    public MultiItemSelectModifyUpdateDeleteWindow()
    {
        PreloadHack.Load();
        InitializeComponent();
        // FindResource throws when the key is missing. The "as" cast yields null if the resource
        // is not a Style.
        this.Style = this.FindResource("MainWindowStyle") as Style; 
    }

    private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
        this.Close();
    }
}
