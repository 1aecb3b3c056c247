namespace DalleTor.Utilities
{
    /// <summary>
    /// Compares lengths with a tolerance, so that values a rounding apart count as equal.
    /// </summary>
    public static class DoubleUtilities
    {
        public const double Tolerance = 1e-9;

        public static bool IsLessOrEqual(double value, double other)
        {
            return value < other + Tolerance;
        }

        public static bool IsMoreAndNotEqual(double value, double other)
        {
            return value > other + Tolerance;
        }
    }
}
