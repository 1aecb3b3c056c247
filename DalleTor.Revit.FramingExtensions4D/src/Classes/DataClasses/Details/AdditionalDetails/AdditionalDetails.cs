using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.FaceBasedObjects;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Details.AdditionalDetails
{
    /// <summary>
    /// The details placed on the frame's vertical faces, one tab each.
    /// </summary>
    public class AdditionalDetails
    {
        public List<DetailOnVerticalConfig> AdditionalTabs { get; set; } = new List<DetailOnVerticalConfig>();
    }
}
