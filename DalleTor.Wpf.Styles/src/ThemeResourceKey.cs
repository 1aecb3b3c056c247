/*
 * Names every theme resource as a ThemeResourceKey member, and ThemeType picks between a light and
 * a dark theme. The members serve as keys of the Dictionary<ThemeResourceKey, object> in
 * IThemeResources, so one key set covers brushes, thicknesses, sizes, fonts and spacings. Because
 * that dictionary holds object, the value stored for a key decides its type, and a reader must
 * cast to whatever the filler put there. The block comments only group members; to the compiler
 * the enum is one flat list.
 */
namespace DalleTor.Wpf.Styles
{
	/// <summary>
	/// Members carry no explicit values, so each gets its position from 0 in declaration order;
	/// inserting or reordering a member renumbers every later one wherever a key is kept or
	/// compared as an integer.
	/// </summary>
	public enum ThemeResourceKey
	{
		/* Colors */
		WindowBorder,
		/// <summary>
		/// This group also holds margin, thickness and width keys such as ContentControlMargin,
		/// ControlBorderThinThickness and ScrollBarWidth, not only brushes.
		/// </summary>
		WindowActiveBorder,
		WindowControlMouseOverBackground,
		WindowHeaderBackground,
		WindowHeaderForeground,
		ContentBackground,
		ContentOuterBackground,
		ContentForeground,
		ContentControlMargin,
		ControlBorderThinThickness,
		ControlBorderDefaultThickness,
		ControlForeground,
		ControlInactiveForeground,
		ControlBackground,
		ControlContentBackground,
		ControlHighlightBackground,
		ControlHoverBackground,
		ControlIsSelectedHoverBackground,
		ControlPressedBackground,
		ControlIsSelectedBackground,
		ControlBorderBrush,
		ControlMainBorderBrush,
		ControlGridBorderBrush,
		ControlIsDefaultBorderBrush,
		ControlHoverBorderBrush,
		ControlFocusBorderBrush,
		ControlPressedBorderBrush,
		ControlIsSelectedBorderBrush,
		ScrollBarColor,
		ScrollBarHoverColor,
		ScrollBarWidth,

		/* Constants */
		ControlBorderRadius,
		/// <summary>
		/// Separate top and bottom radius keys let each be filled independently of
		/// ControlBorderRadius.
		/// </summary>
		ControlBorderRadiusTop,
		ControlBorderRadiusBottom,
		ControlDisabledOpacity,
		ControlSmallHeight,
		ControlDefaultHeight,
		ControlBigHeight,
		ControlSmallWidth,
		ControlMediumWidth,
		ControlBigWidth,

		/* Margins & Paddings */
		ZeroMargin,

		/// <summary>
		/// Spacing keys follow a size-then-sides pattern, with Main, Default and Small sizes
		/// suffixed by the sides they cover; side order in the names varies, as in BottomTop and
		/// TopRightBottom, so search for a key under each order.
		/// </summary>
		SpacingMain,
		SpacingMainLeft,
		SpacingMainLeftRight,
		SpacingMainRight,
		SpacingMainTop,
		SpacingMainTopLeft,
		SpacingMainTopRight,
		SpacingMainTopLeftRight,
		SpacingMainTopRightBottom,
		SpacingMainBottom,
		SpacingMainBottomLeft,
		SpacingMainBottomTop,
		SpacingMainBottomRight,
		SpacingMainBottomLeftRight,

		SpacingDefault,
		SpacingDefaultLeft,
		SpacingDefaultLeftRight,
		SpacingDefaultLeftTopBottom,
		SpacingDefaultTop,
		SpacingDefaultTopLeft,
		SpacingDefaultTopRight,
		SpacingDefaultTopRightBottom,
		SpacingDefaultTopLeftRight,
		SpacingDefaultRight,
		SpacingDefaultBottom,
		SpacingDefaultBottomTop,
		SpacingDefaultBottomLeft,
		SpacingDefaultBottomRight,
		SpacingDefaultBottomLeftRight,

		SpacingSmall,
		SpacingSmallLeft,
		SpacingSmallRight,
		SpacingSmallLeftRight,
		SpacingSmallBottomTop,
		SpacingSmallBottom,
		SpacingSmallBottomLeft,
		SpacingSmallBottomRight,
		SpacingSmallBottomLeftRight,
		SpacingSmallTop,
		SpacingSmallTopLeft,
		SpacingSmallTopRight,
		SpacingSmallTopLeftRight,

		/// <summary>
		/// These Negative keys and SpacingDefaultTopMainLeft fall outside the size-then-sides
		/// pattern above.
		/// </summary>
		SpacingSmallTopNegative,
		SpacingDefaultTopNegative,
		SpacingMainTopNegative,
		SpacingDefaultTopMainLeft,

		/* Item Resource Keys */
		LayoutExpanderBackground,
		LayoutExpanderBorderBrush,

		GroupBoxHeaderBorder,
		GroupBoxHeaderForeground,

		/// <summary>
		/// List item keys pair a background and a border brush for each of the plain, hover and
		/// selected states.
		/// </summary>
		ListItemBackground,
		ListItemHoverBackground,
		ListItemSelectedBackground,
		ListItemBorderBrush,
		ListItemHoverBorderBrush,
		ListItemSelectedBorderBrush,

		/// <summary>
		/// Button keys come in three sets, plain, IsDefault and IsCancel, each with foreground,
		/// background and border-brush keys, hover and pressed variants, and a focus border brush.
		/// </summary>
		ButtonForeground,
		ButtonIsDefaultForeground,
		ButtonIsCancelForeground,
		ButtonIsDefaultBackground,
		ButtonIsCancelBackground,
		ButtonIsDefaultBorderBrush,
		ButtonIsCancelBorderBrush,
		ButtonIsDefaultHoverBackground,
		ButtonIsDefaultPressedBackground,
		ButtonIsCancelHoverBackground,
		ButtonIsCancelPressedBackground,
		ButtonIsDefaultHoverBorderBrush,
		ButtonIsDefaultPressedBorderBrush,
		ButtonIsDefaultFocusBorderBrush,
		ButtonIsCancelHoverBorderBrush,
		ButtonIsCancelPressedBorderBrush,
		ButtonIsCancelFocusBorderBrush,
		ButtonBackground,
		ButtonHoverBackground,
		ButtonPressedBackground,
		ButtonBorderBrush,
		ButtonHoverBorderBrush,
		ButtonPressedBorderBrush,
		ButtonFocusBorderBrush,
		ButtonBorderRadius,
		ButtonMinHeight,
		ButtonMinWidth,
		ButtonContentPadding,

		OkButtonBorderBrush,

		/// <summary>
		/// These three keys use an underscore, unlike the other button keys; the three
		/// content-padding keys after them match Small, default and Big icon button sizes by name.
		/// </summary>
		Button_Icon,
		Button_Small,
		Button_Big,
		IconButtonSmallContentPadding,
		IconButtonContentPadding,
		IconButtonBigContentPadding,
		GlyphForeground,
		BrandPurpleForeground,

		ValidLabelForeground,
		WarningLabelForeground,
		ValueChangedBackgroundBrush,
		HasErrorBorderBrush,
		HasErrorBackgroundBrush,
		HasErrorForeground,
		ErrorLabelForeground,
		WarningContentBackground,

		/// <summary>
		/// MainTabItem and SecondaryTabItem keys mirror each other member for member, 17 each,
		/// differing only in prefix.
		/// </summary>
		MainTabItemHeight,
		MainTabItemMinWidth,
		MainTabItemMargin,
		MainTabItemPadding,
		MainTabItemSelectedBorderThickness,
		MainTabItemNotSelectedBorderThickness,
		MainTabItemBackground,
		MainTabItemForeground,
		MainTabItemContentBackground,
		MainTabItemBorderBrush,
		MainTabItemMouseOverBorderBrush,
		MainTabItemSelectedBorderBrush,
		MainTabItemMouseOverBackground,
		MainTabItemSelectedBackground,
		MainTabItemFontWeight,
		MainTabItemMouseOverFontWeight,
		MainTabItemSelectedOverFontWeight,

		/// <summary>
		/// These tab status foregrounds carry no Main or Secondary prefix.
		/// </summary>
		TabItemErrorForeground,
		TabItemWarningForeground,
		TabItemNewItemForeground,
		TabItemOkForeground,

		SecondaryTabItemHeight,
		SecondaryTabItemMinWidth,
		SecondaryTabItemMargin,
		SecondaryTabItemPadding,
		SecondaryTabItemSelectedBorderThickness,
		SecondaryTabItemNotSelectedBorderThickness,
		SecondaryTabItemBackground,
		SecondaryTabItemForeground,
		SecondaryTabItemContentBackground,
		SecondaryTabItemBorderBrush,
		SecondaryTabItemMouseOverBorderBrush,
		SecondaryTabItemSelectedBorderBrush,
		SecondaryTabItemMouseOverBackground,
		SecondaryTabItemSelectedBackground,
		SecondaryTabItemFontWeight,
		SecondaryTabItemMouseOverFontWeight,
		SecondaryTabItemSelectedOverFontWeight,

		/// <summary>
		/// Font keys: one family key and five size keys.
		/// </summary>
		DefaultFontFamily,
		BigHeaderFontSize,
		MediumHeaderFontSize,
		HeaderFontSize,
		DefaultFontSize,
		SmallFontSize,

		DefaultTextBoxBorderBrush,
		HelperTextForeground,
		WarningTextForeground,

		ControlBorderColor,
		ControlDisabledForegroundColor,

		/* ProgressBar Resources */
		ProgressSpinnerColor,
		ProgressBarColor,
		ProgressBarBackgroundColor,
		ProgressBarHeight,
		ProgressBarBorderThickness,
		ProgressBarBorderBrush,

		/* Revit Add-in Resources */
		Color_sharedParameter,
		/// <summary>
		/// Color_ keys keep their mixed casing, such as Color_FamilyParameter beside
		/// Color_typeParameter, and C# identifiers are case-sensitive, so any reference must match
		/// the member name exactly.
		/// </summary>
		Color_newSharedParameter,
		Color_newParameter,
		Color_missingParameter,
		Color_typeParameter,
		Color_FamilyParameter,
		Color_instanceParameter,
		Color_noParameter,
		Color_changedInstanceType,
		Color_changedGroup,
		Color_changedParameterType,
		Color_changedBuiltInParameter,
		Color_changedIsShared,
		Color_changedValue,
		Color_readOnlyValue,
		Color_modifiedParameter,
		Color_definedByFormula,
		Color_CreateSubCategories,
	}

	/// <summary>
	/// No values are given, so Light is 0 and Dark is 1, and default(ThemeType) is Light.
	/// </summary>
	public enum ThemeType
	{
		Light,
		Dark
	}
}
