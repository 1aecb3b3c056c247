/*
 * Items that can make up a detail view name: host mark, assembly name, assembly mark, or view
 * name, each with a localization key and a caption.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Views.MakeshiftAssembly.Model
{
    public enum DetailViewNameParameterItemType
    {
        [LocalizationKey("globalCaptionHostMark", "Host Mark", "")]
        HostMark,

        [LocalizationKey("globalCaptionAssemblyName", "Assembly Name", "")]
        AssemblyName,

        [LocalizationKey("globalCaptionAssemblyMark", "Assembly Mark", "")]
        AssemblyMark,
        
        [LocalizationKey("globalCaptionViewName", "View Name", "")]
        ViewName,
    }
}
