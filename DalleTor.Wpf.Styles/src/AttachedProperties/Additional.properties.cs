/*
 * Registers two attached properties on AdditionalProperties that any DependencyObject can carry
 * and that styles or templates can read: a corner radius stored as double with default 0.0, and an
 * add/remove Visibility with default Collapsed. Each static Get/Set pair only wraps GetValue and
 * SetValue on the target object.
 */
using System.Windows;

namespace DalleTor.Wpf.Styles.AttachedProperties
{
	public static class AdditionalProperties
	{
		// Attached Properties for CornerRadius-Element
		public static readonly DependencyProperty CornerRadiusProperty =
		  DependencyProperty.RegisterAttached("RoundedCornerRadius", typeof(double),
			typeof(AdditionalProperties), new FrameworkPropertyMetadata(0.0));

		/// <summary>
		/// The accessor pair is named after the registered name RoundedCornerRadius, not after the
		/// field CornerRadiusProperty.
		/// </summary>
		public static double GetRoundedCornerRadius(DependencyObject obj)
		{
			return (double)obj.GetValue(CornerRadiusProperty);
		}

		public static void SetRoundedCornerRadius(DependencyObject obj, double value)
		{
			obj.SetValue(CornerRadiusProperty, value);
		}

		// Attached Properties Visibility for Header<->Content-Elements
		public static readonly DependencyProperty AddRemoveVisibleProperty = DependencyProperty.RegisterAttached(
			"AddRemoveVisible", typeof(Visibility), typeof(AdditionalProperties), new FrameworkPropertyMetadata(Visibility.Collapsed));

		/// <summary>
		/// Returns Collapsed for any object that never set the value.
		/// </summary>
		public static Visibility GetAddRemoveVisible(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(AddRemoveVisibleProperty);
		}

		public static void SetAddRemoveVisible(DependencyObject obj, Visibility value)
		{
			obj.SetValue(AddRemoveVisibleProperty, value);
		}
	}
}
