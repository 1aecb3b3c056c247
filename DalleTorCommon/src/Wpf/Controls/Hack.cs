namespace DalleTor.Wpf.Controls
{
    /// <summary>
    /// Creating one makes the runtime load this assembly, so its styles and controls resolve.
    /// </summary>
    public class Hack
    {
    }
}
