using System.Windows.Controls;

namespace Ac.WpfControls
{
    /// <summary>
    /// Entry box for a whole number.
    /// </summary>
    public class IntegerUpDown : TextBox
    {
    }
}
