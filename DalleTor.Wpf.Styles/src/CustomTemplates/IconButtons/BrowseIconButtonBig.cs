/*
 * Button subclass; overriding DefaultStyleKey makes WPF look up the default style keyed by
 * BrowseIconButtonBig.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class BrowseIconButtonBig : Button
	{
		static BrowseIconButtonBig()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(BrowseIconButtonBig),
				new FrameworkPropertyMetadata(typeof(BrowseIconButtonBig)));
		}
	}
}
