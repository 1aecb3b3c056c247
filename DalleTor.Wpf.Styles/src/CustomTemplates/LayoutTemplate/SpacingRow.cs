using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.LayoutTemplate
{
	/// <summary>
	/// Grid row whose height collapses to zero while Visible is false or Visibility is not Visible,
	/// and returns to its set height afterwards.
	/// </summary>
	public class SpacingRow : RowDefinition
	{
		// Definition of an auxiliary dependency property
		public static DependencyProperty SpacingRowVisibleProperty;
		public bool Visible
		{
			get { return (bool)GetValue(SpacingRowVisibleProperty); }
			set { SetValue(SpacingRowVisibleProperty, value); }
		}

		public static DependencyProperty SpacingRowVisibilityProperty;
		public Visibility Visibility
		{
			get { return (Visibility)GetValue(SpacingRowVisibilityProperty); }
			set { SetValue(SpacingRowVisibilityProperty, value); }
		}

		// Registration of the created property(required)
		// Registering the RowHeight Property
		// Coerce Callback function to override Height property
		static SpacingRow()
		{
			SpacingRowVisibleProperty = DependencyProperty.Register("Visible", typeof(bool),
				typeof(SpacingRow), new PropertyMetadata(true, OnVisibleChanged));

			SpacingRowVisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility),
				typeof(SpacingRow), new PropertyMetadata(Visibility.Visible, OnVisibleChanged));

			// The default height is a pixel GridLength of CommonTheme.DefaultSpacing. The coerce
			// callback runs for every height, including values set in XAML.
			HeightProperty.OverrideMetadata(typeof(SpacingRow),
				new FrameworkPropertyMetadata(new GridLength(CommonTheme.DefaultSpacing), null,
				CoerceHeight));

			// MinHeight is coerced too, because a Grid honours MinHeight over Height and would
			// keep a hidden row open.
			MinHeightProperty.OverrideMetadata(typeof(SpacingRow),
				new FrameworkPropertyMetadata((double)0, null, CoerceMinHeight));
		}

		// CLR accessor methods to the dependency property Visible, Attached properties
		public static void SetVisible(DependencyObject obj, bool nVisible)
		{
			obj.SetValue(SpacingRowVisibleProperty, nVisible);
		}

		public static bool GetVisible(DependencyObject obj)
		{
			return (bool)obj.GetValue(SpacingRowVisibleProperty);
		}

		// CLR accessor methods to the dependency property Visibility, Attached properties
		public static void SetVisibility(DependencyObject obj, Visibility nVisible)
		{
			obj.SetValue(SpacingRowVisibilityProperty, nVisible);
		}

		public static Visibility GetVisibility(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(SpacingRowVisibilityProperty);
		}

		// Change Callback function
		// Determines different behavior when the value of Visible or Visibility is changed
		private static void OnVisibleChanged(DependencyObject obj,
			DependencyPropertyChangedEventArgs e)
		{
			// Coercion starts again from the base value, so making the row visible again restores
			// its original height with nothing stored separately.
			obj.CoerceValue(HeightProperty);
			obj.CoerceValue(MinHeightProperty);
		}

		// Assigns values to the Height Properties in WPF
		// Manipulates the properties of the UIELement dynamically
		private static object CoerceHeight(DependencyObject obj, object nValue)
		{
			// Hidden counts the same as Collapsed. For example, Visibility=Hidden gives height 0.
			if (!((SpacingRow)obj).Visible || ((SpacingRow)obj).Visibility !=
				Visibility.Visible)
			{
				// This is a pixel zero. Auto would still let the row take its content's height.
				return new GridLength(0);
			}
			else
			{
				return nValue;
			}
		}

		private static object CoerceMinHeight(DependencyObject obj, object nValue)
		{
			if (!((SpacingRow)obj).Visible || ((SpacingRow)obj).Visibility !=
				Visibility.Visible)
			{
				return 0d;
			}
			else
			{
				return nValue;
			}
		}
	}
}
