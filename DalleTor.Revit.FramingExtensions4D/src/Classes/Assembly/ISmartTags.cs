/*
 * Contract for adding tags to a host's views from a view configuration, inside a Revit Transaction
 * that the caller supplies.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly
{
    using System.Collections.Generic;

    using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;

    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    ///     Общде умные теги.
    /// </summary>
    public interface ISmartTags
    {
        /// <summary>
        /// The UI application and both element lists default to null when they are omitted.
        /// </summary>
        void AddSmartTagsFromViewConfig(List<View> allViewsOfHost, IViewConfig viewConfig, Transaction tr, 
            UIApplication uiApp = null, List<Element> elsToTag = null, List<Element> elsForParts = null);
    }
}
