/*
 * Derives directly from Button; the static constructor keys the default style lookup to
 * IconButtonTransparent instead.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class IconButtonTransparent : Button
	{
		static IconButtonTransparent()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButtonTransparent),
				new FrameworkPropertyMetadata(typeof(IconButtonTransparent)));
		}
	}
}
