using System;
using System.Windows.Forms;
using Ac.Mui;

namespace Ac.Gui.Forms
{
    public static class ExceptionHandler
    {
        /// <summary>
        /// Tells the user of an error the add-in did not expect.
        /// </summary>
        public static void Show(Exception exception)
        {
            MessageBox.Show(exception.ToString(), Localization.GetString("messageUnexpectedError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
