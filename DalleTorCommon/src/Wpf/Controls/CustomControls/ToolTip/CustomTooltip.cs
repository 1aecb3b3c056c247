/*
 * Builds a tooltip whose content is a bold title stacked above a wrapping description.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Controls.CustomControls.ToolTip
{
    /// <summary>
    /// A tooltip with a bold title above its description.
    /// </summary>
    public class CustomTooltip : System.Windows.Controls.ToolTip
    {
        public CustomTooltip(string title, string description)
        {
            // The 300 width cap makes the wrapping description break into lines instead of
            // widening the tooltip.
            var panel = new StackPanel { MaxWidth = 300 };
            panel.Children.Add(new TextBlock { Text = title, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = description, TextWrapping = TextWrapping.Wrap });
            Content = panel;
        }
    }
}
