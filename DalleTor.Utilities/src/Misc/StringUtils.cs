using System;

namespace DalleTor.Utilities.Misc
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public class StringUtils
    {
        // The characters Windows refuses in a file name, the folder separators aside: a name
        // may carry subfolders, as in "sub\a.xml".
        private static readonly char[] InvalidFileNameChars = { '"', '<', '>', '|', ':', '*', '?' };

        /// <summary>
        /// Replaces each character that is not allowed in a file name, control characters
        /// included, by an underscore.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            char[] chars = fileName.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] < ' ' || Array.IndexOf(InvalidFileNameChars, chars[i]) >= 0)
                    chars[i] = '_';
            }
            return new string(chars);
        }
    }
}
