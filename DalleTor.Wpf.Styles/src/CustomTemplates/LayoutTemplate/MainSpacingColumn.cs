using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.LayoutTemplate
{
	/// <summary>
	/// Column sized by CommonTheme.MainSpacing. It drops to zero width while Visible is false or
	/// Visibility is Hidden or Collapsed.
	/// </summary>
	public class MainSpacingColumn : ColumnDefinition
	{
		// Definition of an auxiliary dependency property
		public static DependencyProperty MainSpacingColumnVisibleProperty;
		public bool Visible
		{
			get { return (bool)GetValue(MainSpacingColumnVisibleProperty); }
			set { SetValue(MainSpacingColumnVisibleProperty, value); }
		}

		public static DependencyProperty MainSpacingColumnVisibilityProperty;
		public Visibility Visibility
		{
			get { return (Visibility)GetValue(MainSpacingColumnVisibilityProperty); }
			set { SetValue(MainSpacingColumnVisibilityProperty, value); }
		}

		// Registration of the created property(required)
		// Registering the ColumnWidth Property
		// Coerce Callback function to override Width property
		static MainSpacingColumn()
		{
			MainSpacingColumnVisibleProperty = DependencyProperty.Register("Visible", typeof(bool),
				typeof(MainSpacingColumn), new PropertyMetadata(true, OnVisibleChanged));

			MainSpacingColumnVisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility),
				typeof(MainSpacingColumn), new PropertyMetadata(Visibility.Visible, OnVisibleChanged));

			// Width metadata is overridden only for this type, so the coerce callback always
			// receives a MainSpacingColumn. That makes its cast hold.
			WidthProperty.OverrideMetadata(typeof(MainSpacingColumn),
				new FrameworkPropertyMetadata(new GridLength(CommonTheme.MainSpacing), null,
				CoerceWidth));

			// MinWidth must be pushed to 0 as well. A Grid lets MinWidth win over Width, so a
			// non-zero minimum would keep the column open.
			MinWidthProperty.OverrideMetadata(typeof(MainSpacingColumn),
				new FrameworkPropertyMetadata((double)0, null, CoerceMinWidth));
		}

		// CLR accessor methods to the dependency property Visible, Attached properties
		public static void SetVisible(DependencyObject obj, bool nVisible)
		{
			obj.SetValue(MainSpacingColumnVisibleProperty, nVisible);
		}

		public static bool GetVisible(DependencyObject obj)
		{
			return (bool)obj.GetValue(MainSpacingColumnVisibleProperty);
		}

		// CLR accessor methods to the dependency property Visibility, Attached properties
		public static void SetVisibility(DependencyObject obj, Visibility nVisible)
		{
			obj.SetValue(MainSpacingColumnVisibilityProperty, nVisible);
		}

		public static Visibility GetVisibility(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(MainSpacingColumnVisibilityProperty);
		}

		// Change Callback function
		// Determines different behavior when the value of Visible or Visibility is changed
		private static void OnVisibleChanged(DependencyObject obj,
			DependencyPropertyChangedEventArgs e)
		{
			// Both values are recomputed from their base values, so an explicit width set in XAML
			// comes back when the column is shown again.
			obj.CoerceValue(WidthProperty);
			obj.CoerceValue(MinWidthProperty);
		}

		// Assigns values to the Width Properties in WPF
		// Manipulates the properties of the UIELement dynamically
		private static object CoerceWidth(DependencyObject obj, object nValue)
		{
			// Either flag alone hides the column. Visible=true with Visibility=Hidden still yields
			// width 0.
			if (!((MainSpacingColumn)obj).Visible || ((MainSpacingColumn)obj).Visibility !=
				Visibility.Visible)
			{
				// This is pixel 0 rather than Auto, which could still size the column to its
				// content.
				return new GridLength(0);
			}
			else
			{
				return nValue;
			}
		}

		private static object CoerceMinWidth(DependencyObject obj, object nValue)
		{
			if (!((MainSpacingColumn)obj).Visible || ((MainSpacingColumn)obj).Visibility !=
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
