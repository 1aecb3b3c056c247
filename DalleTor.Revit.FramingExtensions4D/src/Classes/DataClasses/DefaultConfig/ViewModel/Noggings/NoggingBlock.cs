using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The members a nogging or an additional member is made of, with their types.
    /// </summary>
    public class NoggingBlock : CustomConnectionBase
    {
    }
}
