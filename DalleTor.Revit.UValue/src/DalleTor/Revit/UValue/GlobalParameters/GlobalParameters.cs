namespace DalleTor.Revit.UValue.GlobalParameters
{
    public static class GlobalParameters
    {
        /// <summary>
        /// The type parameter that holds the computed U-value.
        /// </summary>
        public const string UValue_ParameterName = "UValue";
    }
}
