using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations
{
    /// <summary>
    /// The type of the vertical service holes, and those of its additional tabs.
    /// </summary>
    public class VerticalHolesInfo : CommonTypeInfoBase
    {
        public List<VerticalHolesInfo> AdditionalTabs { get; set; } = new List<VerticalHolesInfo>();
    }
}
