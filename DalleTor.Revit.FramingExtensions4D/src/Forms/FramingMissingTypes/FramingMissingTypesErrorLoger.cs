using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes
{
    /// <summary>
    /// The member types a command found missing from the project; emptied when the command ends.
    /// </summary>
    public static class FramingMissingTypesErrorLoger
    {
        public static List<AssemblyErrorLogItemFraming> LogItems { get; set; } = new List<AssemblyErrorLogItemFraming>();
    }
}
