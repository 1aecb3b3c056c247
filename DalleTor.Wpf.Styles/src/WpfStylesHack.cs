namespace DalleTor.Wpf.Styles
{
	/// <summary>
	/// Creating one makes the runtime load this assembly, so its styles resolve.
	/// </summary>
	public class WpfStylesHack
	{
	}
}
