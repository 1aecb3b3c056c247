/*
 * Distinguishes assembly views from free section views when workshop views are configured.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.CustomViews
{
    public enum WorkshopViewType
    {
        AssemblyView,
        FreeSectionView
    }
}
