/*
 * Button subclass with no members beyond a static constructor that keys its default style to
 * IconButtonSmallTransparent.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class IconButtonSmallTransparent : Button
	{
		static IconButtonSmallTransparent()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButtonSmallTransparent),
				new FrameworkPropertyMetadata(typeof(IconButtonSmallTransparent)));
		}
	}
}
