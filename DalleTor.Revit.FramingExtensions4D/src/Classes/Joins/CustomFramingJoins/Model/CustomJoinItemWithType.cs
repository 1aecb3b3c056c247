using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// One member of a connection and its type.
    /// </summary>
    public class CustomJoinItemWithType
    {
        public SerializedType TypeDefinition { get; set; }
    }
}
