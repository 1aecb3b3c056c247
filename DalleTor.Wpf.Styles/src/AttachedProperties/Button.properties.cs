/*
 * Registers two attached Visibility properties on WindowButtonProperties, MinimizeVisible and
 * MaximizeVisible, each defaulting to Visible. Each has a static Get/Set pair that wraps GetValue
 * and SetValue on any DependencyObject.
 */
using System.Windows;

namespace DalleTor.Wpf.Styles.AttachedProperties
{
	public static class WindowButtonProperties
	{
		// Attached Properties for Window-Buttons
		public static readonly DependencyProperty MinimizeVisibleProperty =
		  DependencyProperty.RegisterAttached("MinimizeVisible", typeof(Visibility),
			typeof(WindowButtonProperties), new FrameworkPropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Unset objects return Visible, so an element must set Collapsed or Hidden to change the
		/// result; the cast matches the registered Visibility type.
		/// </summary>
		public static Visibility GetMinimizeVisible(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(MinimizeVisibleProperty);
		}

		public static void SetMinimizeVisible(DependencyObject obj, Visibility value)
		{
			obj.SetValue(MinimizeVisibleProperty, value);
		}

		public static readonly DependencyProperty MaximizeVisibleProperty =
		  DependencyProperty.RegisterAttached("MaximizeVisible", typeof(Visibility),
			typeof(WindowButtonProperties), new FrameworkPropertyMetadata(Visibility.Visible));

		public static Visibility GetMaximizeVisible(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(MaximizeVisibleProperty);
		}

		public static void SetMaximizeVisible(DependencyObject obj, Visibility value)
		{
			obj.SetValue(MaximizeVisibleProperty, value);
		}
	}
}
