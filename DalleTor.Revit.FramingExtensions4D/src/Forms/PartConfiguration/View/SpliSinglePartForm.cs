/*
 * Builds, in code, a fixed-size dialog with a combo box for the horizontal sheathing direction and
 * a Close button, both bound to its DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;
using Localization = Ac.Mui.Localization;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.View
{
    /// <summary>
    /// The window of the single part split: the direction horizontal sheathing is laid from, and
    /// Close. Its DataContext is a SplitSingleVM.
    /// </summary>
    public class SpliSinglePartForm : Window
    {
        public SpliSinglePartForm()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;

            // ItemsSource holds the boxed enum values, so SelectedItem passes a
            // HorizontalSheathingDirection straight to the bound property with no converter.
            var direction = new ComboBox { ItemsSource = Enum.GetValues(typeof(HorizontalSheathingDirection)), Margin = new Thickness(8) };
            direction.SetBinding(Selector.SelectedItemProperty, new Binding("HorizontalSheatingPlacementDirection"));

            var close = new Button { Content = Localization.GetString("buttonClose"), Width = 80, Margin = new Thickness(8), IsCancel = true };
            close.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            // The window is passed as the parameter so that CloseCommand can close it. IsCancel
            // also lets Escape press the button.
            close.CommandParameter = this;

            var panel = new StackPanel();
            panel.Children.Add(direction);
            panel.Children.Add(close);
            Content = panel;
        }
    }
}
