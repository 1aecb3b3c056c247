/*
 * Button subclass whose static constructor sets DefaultStyleKey to its own type, selecting a
 * BrowseIconButton-keyed default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class BrowseIconButton : Button
	{
		static BrowseIconButton()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(BrowseIconButton), new FrameworkPropertyMetadata(typeof(BrowseIconButton)));
		}
	}
}
