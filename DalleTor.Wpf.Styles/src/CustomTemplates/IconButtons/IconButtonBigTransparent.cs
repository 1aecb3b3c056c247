/*
 * Button subclass, not an IconButton subclass; its DefaultStyleKey override selects the style
 * keyed by IconButtonBigTransparent.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class IconButtonBigTransparent : Button
	{
		static IconButtonBigTransparent()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButtonBigTransparent),
				new FrameworkPropertyMetadata(typeof(IconButtonBigTransparent)));
		}
	}
}
