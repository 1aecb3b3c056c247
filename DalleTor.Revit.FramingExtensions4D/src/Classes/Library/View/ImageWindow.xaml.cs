/*
 * A modeless help window that shows the bound model's image. After the first render it stops
 * sizing to its content and caps its height at 800. This way a tall image cannot stretch the
 * window beyond that.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DalleTor.Wpf.Hack;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for ImageWindow.xaml
    /// </summary>
    public partial class ImageWindow : Window
    {
        public ImageWindow()
        {
            PreloadHack.Load();
            InitializeComponent();
            this.ContentRendered += OnContentRendered;
        }

        private void OnContentRendered(object sender, EventArgs e)
        {
            // Switching to manual sizing keeps later content changes from resizing the window.
            SizeToContent = SizeToContent.Manual;
            if(Height > 800)
            {
                Height = 800;
            }
        }

        /// <summary>
        /// Closes the window without setting DialogResult.
        /// </summary>
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
