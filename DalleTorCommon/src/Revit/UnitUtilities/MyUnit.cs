using System;
using System.Globalization;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.UnitUtilities
{
    /// <summary>
    /// Converts lengths between Revit's internal feet and the text the user sees: millimetres in a
    /// metric document, inches in an imperial one.
    /// </summary>
    public static class MyUnit
    {
        private const double FeetToMillimetres = 304.8;
        private const double FeetToInches = 12.0;

        public static string ConvertLengthFromApiToVisibleStringValue(double value, Document document)
        {
            return Math.Round(value * VisibleUnitsPerFoot(document), 2).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text that is not a number throws FormatException.
        /// </summary>
        public static double ConvertToApiFromVisibleStringValue(string value, Document document, UnitType unitType)
        {
            double visible = double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
            return unitType == UnitType.UT_Length ? visible / VisibleUnitsPerFoot(document) : visible;
        }

        private static double VisibleUnitsPerFoot(Document document)
        {
            return document.DisplayUnitSystem == DisplayUnit.METRIC ? FeetToMillimetres : FeetToInches;
        }
    }
}
