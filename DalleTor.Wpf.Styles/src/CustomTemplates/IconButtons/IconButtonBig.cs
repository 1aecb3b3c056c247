/*
 * Button subclass whose DefaultStyleKey override selects the default style keyed by IconButtonBig.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.IconButtons
{
	public class IconButtonBig : Button
	{
		static IconButtonBig()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButtonBig),
				new FrameworkPropertyMetadata(typeof(IconButtonBig)));
		}
	}
}
