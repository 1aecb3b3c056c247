using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    /// <summary>
    /// The culture of the thread the add-in runs on.
    /// </summary>
    public static class Culture
    {
        private static readonly CultureInfo Original = Thread.CurrentThread.CurrentCulture;
        private static readonly CultureInfo OriginalUi = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Restores the culture the thread had when the add-in was loaded.
        /// </summary>
        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = Original;
            Thread.CurrentThread.CurrentUICulture = OriginalUi;
        }

        /// <summary>
        /// Keeps the culture but writes and reads numbers with a decimal point.
        /// </summary>
        public static void SetEnglishDecimalNumberFormat()
        {
            var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.NumberGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
