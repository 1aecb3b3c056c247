using System.Windows.Forms;
using Ac.Mui;

namespace DalleTor.Revit.Extentions.Utilities
{
    public static class MessageBoxUtilities
    {
        /// <summary>
        /// Shows the text of the string table's key.
        /// </summary>
        public static DialogResult ShowMessage(string key, MessageBoxIcon icon)
        {
            return MessageBox.Show(Localization.GetString(key), "", MessageBoxButtons.OK, icon);
        }
    }
}
