/*
 * Internal block join settings: length, maximal spacing and side stud offset as doubles, and a
 * bottom offset flag as a bool.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    internal interface IJoinBlockInformation
    {
        double BlockLength { get; set; }

        double BlockMaxSpacing { get; set; }

        bool BlockBottomOffset { get; set; }

        double SideStudOffset { get; set; }
    }
}
