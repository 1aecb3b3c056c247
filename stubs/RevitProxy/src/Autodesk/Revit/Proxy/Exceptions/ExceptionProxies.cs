// Stand-in for Revit's internal Autodesk.Revit.Proxy.Exceptions: only what Module1 throws.
using System;

namespace Autodesk.Revit.Proxy.Exceptions
{
    public class FunctionIdProxy
    {
        public FunctionIdProxy(string file, int line, string function) {}
    }

    public class ArgumentNullExceptionProxy : ArgumentNullException
    {
        public ArgumentNullExceptionProxy(FunctionIdProxy functionId, string argName, string message)
            : base(argName, message) {}
    }
}
