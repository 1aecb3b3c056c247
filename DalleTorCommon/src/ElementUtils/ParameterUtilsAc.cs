using Autodesk.Revit.DB;

namespace DalleTor.ElementUtils
{
    public static class ParameterUtilsAc
    {
        /// <summary>
        /// The element's parameter of that name; null when it has none.
        /// </summary>
        public static Parameter GetParameter(Element element, string parameterName)
        {
            return element.LookupParameter(parameterName);
        }

        public static Parameter GetParameter(Element element, BuiltInParameter parameter)
        {
            return element.get_Parameter(parameter);
        }
    }
}
