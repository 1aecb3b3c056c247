/*
 * Button subclass; the DefaultStyleKey override makes WPF use the default style keyed by
 * IconButtonSmall.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class IconButtonSmall : Button
	{
		static IconButtonSmall()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButtonSmall),
				new FrameworkPropertyMetadata(typeof(IconButtonSmall)));
		}
	}
}
