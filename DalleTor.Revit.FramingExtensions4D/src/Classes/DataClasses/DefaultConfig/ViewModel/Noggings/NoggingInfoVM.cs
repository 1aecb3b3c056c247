using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The settings row of one nogging row of a frame; Index counts the rows from 0.
    /// </summary>
    public class NoggingInfoVM : RuleParameterProviderBase
    {
        private static readonly string[] RomanNumbers = { "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };

        public NoggingInfoVM() : base(null)
        {
        }

        public int Index { get; set; }

        /// <summary>
        /// The Roman number of the index, blank for 0 and beyond X.
        /// </summary>
        public static string GetRomanNumberFromIndex(int index)
        {
            return index > 0 && index < RomanNumbers.Length ? RomanNumbers[index] : "";
        }

        /// <summary>
        /// The suffix of a row's caption: none for the first row, " II" for the second, and so on.
        /// </summary>
        public static string GetRomanNumberFromIndexSkipFirst(int index)
        {
            string number = GetRomanNumberFromIndex(index + 1);
            return index > 0 && number != "" ? " " + number : "";
        }
    }
}
