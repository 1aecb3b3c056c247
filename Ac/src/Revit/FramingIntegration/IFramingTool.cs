using System.Drawing;

namespace Ac.Revit.FramingIntegration
{
    /// <summary>
    /// A framing tool that can be the active integration of the framing menu.
    /// </summary>
    public interface IFramingTool
    {
        IFramingToolDefinition Definition { get; }

        /// <summary>
        /// Makes the tool the one the framing commands work for; false when it cannot be.
        /// </summary>
        bool Activate();
    }

    public class FramingTool : IFramingTool
    {
        public IFramingToolDefinition Definition { get; set; }

        public FramingIntegrationMenu Menu { get; set; }

        /// <summary>
        /// A tool defined here needs nothing more to work.
        /// </summary>
        public bool Activate()
        {
            return true;
        }
    }

    /// <summary>
    /// How a tool shows in the framing menu.
    /// </summary>
    public class FramingIntegrationMenu
    {
        public Bitmap LargeImage { get; set; }
    }
}
