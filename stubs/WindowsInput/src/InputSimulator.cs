// Stand-in for InputSimulator (WindowsInput): only the members this product calls. There is no
// Windows input queue here, so a key press reaches no window.
using WindowsInput.Native;

namespace WindowsInput
{
    /// <summary>
    /// Sends keys to the window that has the focus.
    /// </summary>
    public class InputSimulator
    {
        public KeyboardSimulator Keyboard { get; } = new KeyboardSimulator();
    }

    public class KeyboardSimulator
    {
        public KeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            return this;
        }
    }
}
