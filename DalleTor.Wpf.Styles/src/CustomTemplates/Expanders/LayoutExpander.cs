/*
 * Expander subclass; its static constructor overrides DefaultStyleKey so WPF applies a style keyed
 * by LayoutExpander.
 */
using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.Expanders
{
	public class LayoutExpander : Expander
	{
		static LayoutExpander()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(LayoutExpander),
				new FrameworkPropertyMetadata(typeof(LayoutExpander)));
		}
	}
}
