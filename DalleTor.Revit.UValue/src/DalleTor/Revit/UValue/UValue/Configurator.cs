namespace DalleTor.Revit.UValue.UValue
{
    public static class Configurator
    {
        /// <summary>
        /// The type parameter that holds a type's settings as XML; SharedParametersCreator creates
        /// it under this name.
        /// </summary>
        public const string UValueConfiguarionParameterName = "BID_UValueConfig";
    }
}
