/*
 * Button subclass; its static constructor points DefaultStyleKey at IconButton for default style
 * lookup.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class IconButton : Button
	{
		static IconButton()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
				new FrameworkPropertyMetadata(typeof(IconButton)));
		}
	}
}
