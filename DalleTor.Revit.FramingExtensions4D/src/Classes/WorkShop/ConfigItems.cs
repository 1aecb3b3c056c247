using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.VM;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    /// <summary>
    /// The dimensioning template a view of an assembly configuration uses, by id and name.
    /// </summary>
    public class DimensioningConfigItem : GuidAndName
    {
    }

    /// <summary>
    /// The tagging template a view of an assembly configuration uses, by id and name.
    /// </summary>
    public class TaggingConfigItem : GuidAndName
    {
    }

    /// <summary>
    /// The Revit view template a view of an assembly configuration gets, by unique id and name.
    /// </summary>
    public class ViewTemplateConfigItem : GuidAndName
    {
    }

    /// <summary>
    /// The Revit view type a view of an assembly configuration is made with, by unique id and name.
    /// </summary>
    public class ViewTypeConfigItem : GuidAndName
    {
    }
}
