using System.Windows;
using System.Windows.Controls;

namespace DalleTor.Wpf.Styles.CustomTemplates.LayoutTemplate
{
	/// <summary>
	/// Row sized by CommonTheme.MainSpacing. It drops to zero height while Visible is false or
	/// Visibility is Hidden or Collapsed.
	/// </summary>
	public class MainSpacingRow : RowDefinition
	{
		// Definition of an auxiliary dependency property
		public static DependencyProperty MainSpacingRowVisibleProperty;
		public bool Visible
		{
			get { return (bool)GetValue(MainSpacingRowVisibleProperty); }
			set { SetValue(MainSpacingRowVisibleProperty, value); }
		}

		public static DependencyProperty MainSpacingRowVisibilityProperty;
		public Visibility Visibility
		{
			get { return (Visibility)GetValue(MainSpacingRowVisibilityProperty); }
			set { SetValue(MainSpacingRowVisibilityProperty, value); }
		}

		// Registration of the created property(required)
		// Registering the RowHeight Property
		// Coerce Callback function to override Height property
		static MainSpacingRow()
		{
			MainSpacingRowVisibleProperty = DependencyProperty.Register("Visible", typeof(bool),
				typeof(MainSpacingRow), new PropertyMetadata(true, OnVisibleChanged));

			MainSpacingRowVisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility),
				typeof(MainSpacingRow), new PropertyMetadata(Visibility.Visible, OnVisibleChanged));

			// Height metadata is overridden only for this type, so the coerce callback always
			// receives a MainSpacingRow and its cast holds.
			HeightProperty.OverrideMetadata(typeof(MainSpacingRow), new
				FrameworkPropertyMetadata(new GridLength(CommonTheme.MainSpacing), null, 
				CoerceHeight));

			// MinHeight must also drop to 0. A Grid lets MinHeight win over Height, so a non-zero
			// minimum would keep the row open.
			MinHeightProperty.OverrideMetadata(typeof(MainSpacingRow),
				new FrameworkPropertyMetadata((double)0, null, CoerceMinHeight));
		}

		// CLR accessor methods to the dependency property Visible, Attached properties
		public static void SetVisible(DependencyObject obj, bool nVisible)
		{
			obj.SetValue(MainSpacingRowVisibleProperty, nVisible);
		}

		public static bool GetVisible(DependencyObject obj)
		{
			return (bool)obj.GetValue(MainSpacingRowVisibleProperty);
		}

		// CLR accessor methods to the dependency property Visibility, Attached properties
		public static void SetVisibility(DependencyObject obj, Visibility nVisible)
		{
			obj.SetValue(MainSpacingRowVisibilityProperty, nVisible);
		}

		public static Visibility GetVisibility(DependencyObject obj)
		{
			return (Visibility)obj.GetValue(MainSpacingRowVisibilityProperty);
		}

		// Change Callback function
		// Determines different behavior when the value of Visible or Visibility is changed
		private static void OnVisibleChanged(DependencyObject obj,
			DependencyPropertyChangedEventArgs e)
		{
			// Both values are recomputed from their base values, so a height set in XAML returns
			// when the row is shown again.
			obj.CoerceValue(HeightProperty);
			obj.CoerceValue(MinHeightProperty);
		}

		// Assigns values to the Height Properties in WPF
		// Manipulates the properties of the UIELement dynamically
		private static object CoerceHeight(DependencyObject obj, object nValue)
		{
			// Either flag alone hides the row. Visible=true with Visibility=Hidden still yields
			// height 0.
			if (!((MainSpacingRow)obj).Visible || ((MainSpacingRow)obj).Visibility !=
				Visibility.Visible)
			{
				// This is pixel 0 rather than Auto, which could still size the row to its content.
				return new GridLength(0);
			}
			else
			{
				return nValue;
			}
		}

		private static object CoerceMinHeight(DependencyObject obj, object nValue)
		{
			if (!((MainSpacingRow)obj).Visible || ((MainSpacingRow)obj).Visibility !=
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
