namespace DalleTor.Wpf.Styles
{
	/// <summary>
	/// Spacings, in pixels, shared by the layout rows and columns.
	/// </summary>
	public static class CommonTheme
	{
		public static double MainSpacing = 10;
		public static double DefaultSpacing = 5;
	}
}
