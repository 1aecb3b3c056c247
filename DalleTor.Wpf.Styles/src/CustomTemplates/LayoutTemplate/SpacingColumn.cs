using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.LayoutTemplate
{
	/// <summary>
	/// Grid column that shrinks to zero width while Visible is false or Visibility is anything but
	/// Visible, and gets its set width back once both allow it.
	/// </summary>
	public class SpacingColumn : ColumnDefinition
	{
		// Definition of an auxiliary dependency property
		public static DependencyProperty SpacingColumnVisibleProperty;
		public bool Visible
		{
			get { return (bool)GetValue(SpacingColumnVisibleProperty); }
			set { SetValue(SpacingColumnVisibleProperty, value); }
		}

		public static DependencyProperty SpacingColumnVisibilityProperty;
		public Visibility Visibility
		{
			get { return (Visibility)GetValue(SpacingColumnVisibilityProperty); }
			set { SetValue(SpacingColumnVisibilityProperty, value); }
		}

		// Registration of the created property(required)
		// Registering the ColumnWidth Property
		// Coerce Callback function to override Width property
		static SpacingColumn()
		{
			SpacingColumnVisibleProperty = DependencyProperty.Register("Visible", typeof(bool),
				typeof(SpacingColumn), new PropertyMetadata(true, OnVisibleChanged));

			SpacingColumnVisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility),
				typeof(SpacingColumn), new PropertyMetadata(Visibility.Visible, OnVisibleChanged));

			// The default is a pixel GridLength of CommonTheme.DefaultSpacing. Coercion also
			// applies to widths set in XAML.
			WidthProperty.OverrideMetadata(typeof(SpacingColumn),
				new FrameworkPropertyMetadata(new GridLength(CommonTheme.DefaultSpacing), null,
					CoerceWidth));

			// MinWidth is coerced as well, because a Grid honours MinWidth over Width and would
			// otherwise keep a hidden column open.
			MinWidthProperty.OverrideMetadata(typeof(SpacingColumn),
				new FrameworkPropertyMetadata((double)0, null, CoerceMinWidth));
		}

		// CLR accessor methods to the dependency property Visible, Attached properties
		public static void SetVisible(DependencyObject obj, bool nVisible)
		{
			obj.SetValue(SpacingColumnVisibleProperty, nVisible);
		}

		public static bool GetVisible(DependencyObject obj)
		{
			return (bool)obj.GetValue(SpacingColumnVisibleProperty);
		}

		// CLR accessor methods to the dependency property Visibility, Attached properties
		public static void SetVisibility(DependencyObject obj, Visibility nVisible)
		{
			obj.SetValue(SpacingColumnVisibilityProperty, nVisible);
		}

		public static Visibility GetVisibility(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(SpacingColumnVisibilityProperty);
		}

		// Change Callback function
		// Determines different behavior when the value of Visible or Visibility is changed
		public static void OnVisibleChanged(DependencyObject obj,
			DependencyPropertyChangedEventArgs e)
		{
			// Coercion starts again from the stored base value, so turning the column visible
			// again restores its original width without it being saved anywhere.
			obj.CoerceValue(WidthProperty);
			obj.CoerceValue(MinWidthProperty);
		}

		// Assigns values to the Width Properties in WPF
		// Manipulates the properties of the UIELement dynamically
		public static object CoerceWidth(DependencyObject obj, object nValue)
		{
			// Hidden collapses the column too, not only Collapsed. For example, Visibility=Hidden
			// gives width 0.
			if (!((SpacingColumn)obj).Visible || ((SpacingColumn)obj).Visibility !=
				Visibility.Visible)
			{
				// This is a pixel zero. Auto would still size the column to its content.
				return new GridLength(0);
			}
			else
			{
				return nValue;
			}
		}

		public static object CoerceMinWidth(DependencyObject obj, object nValue)
		{
			if (!((SpacingColumn)obj).Visible || ((SpacingColumn)obj).Visibility !=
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
