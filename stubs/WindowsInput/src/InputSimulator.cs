// Stand-in for InputSimulator (WindowsInput): only the members this product calls. There is no
// Windows input queue here, so the keys pressed are kept, in order, for whoever looks.
using System.Collections.Generic;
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
        /// <summary>
        /// Every key pressed in this process, in order.
        /// </summary>
        public static List<VirtualKeyCode> PressedKeys { get; } = new List<VirtualKeyCode>();

        public KeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            PressedKeys.Add(keyCode);
            return this;
        }
    }
}
