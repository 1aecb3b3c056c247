/*
 * Button subclass that only overrides DefaultStyleKey, so its look comes from a default style
 * keyed by BrowseIconButtonSmall.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class BrowseIconButtonSmall : Button
	{
		static BrowseIconButtonSmall()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(BrowseIconButtonSmall),
				new FrameworkPropertyMetadata(typeof(BrowseIconButtonSmall)));
		}
	}
}
