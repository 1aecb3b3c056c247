namespace DalleTor.Revit.UnitUtilities
{
    /// <summary>
    /// Converts values between display units and Revit's internal units (feet, kilograms).
    /// </summary>
    public static class UnitConversion
    {
        private const double CubicMetresPerCubicFoot = 0.028316846592;
        private const double MetresPerFoot = 0.3048;

        public static double DUT_KILOGRAMS_PER_CUBIC_METER_ToApi(this double value)
        {
            return value * CubicMetresPerCubicFoot;
        }

        public static double DUT_METERS_FromApi(this double value)
        {
            return value * MetresPerFoot;
        }
    }
}
