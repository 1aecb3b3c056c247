/*
 * Stores and reads parameter values by element and name. A read takes a factory and reports
 * through an out flag whether the parameter exists.
 */
using System;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public interface IElementCachedParameters 
    {
        void SetCachedParameterValue(Element element, string parameterName, object value, bool parameterExistsOnElement);

        object GetCachedParameterValue(Element element, string parameterName, Func<object> factory, out bool parameterExists);
    }
}
