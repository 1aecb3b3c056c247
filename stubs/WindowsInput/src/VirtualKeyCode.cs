// Stand-in for InputSimulator (WindowsInput.Native): the key codes this product sends, with the
// Windows virtual-key numbers.
namespace WindowsInput.Native
{
    public enum VirtualKeyCode
    {
        ESCAPE = 0x1B,
    }
}
