using System;
using DalleTor.LoggingUtility;

namespace DalleTor.Utilities.ErrorLogUtils
{
    /// <summary>
    /// Writes errors that the code catches and goes on from into the add-in's log.
    /// </summary>
    public static class ErrorLogger
    {
        public static void LogError(Exception ex)
        {
            FileLogigng.WriteLine(ex.Message, ex);
        }
    }
}
