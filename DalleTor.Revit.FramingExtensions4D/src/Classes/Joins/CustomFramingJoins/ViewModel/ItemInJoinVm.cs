using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel
{
    /// <summary>
    /// One member row of a connection in its editor.
    /// </summary>
    public class ItemInJoinVm
    {
        public SerializedType TypeDefinition { get; set; }
    }
}
