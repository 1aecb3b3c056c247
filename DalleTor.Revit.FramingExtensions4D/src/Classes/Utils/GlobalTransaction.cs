using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// The failure options of the running framing transaction, for the code that starts further
    /// transactions of the command.
    /// </summary>
    public static class GlobalTransaction
    {
        public static FailureHandlingOptions FailOpt { get; set; }

        public static bool OPTIMIZATION_DISABLE_COMMIT { get; set; }
    }
}
