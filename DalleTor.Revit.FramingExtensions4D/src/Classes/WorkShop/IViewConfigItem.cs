using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    /// <summary>
    /// Each _Revit VIEW_ has view properties: Assembly View inside which main instance is placed. This properties are
    /// stored in IViewConfigItem, not only that but IViewConfigItem it also holds information like dimensioning template
    /// </summary>
    public interface IViewConfigItem : IDataErrorInfo
    {
        /// <summary>
        /// Settings for one assembly view. Through IDataErrorInfo, WPF bindings can show validation
        /// messages for its properties.
        /// </summary>
        DimensioningConfigItem DimensioningTemplate { get; set; }
        /// <summary>
        /// Kind of assembly view to create; Invalid means none is chosen.
        /// </summary>
        RevitAssemblyViewType AssemblieViewType { get; set; }
        bool CreateFreeView { get; set; }

        AssemblyViewViewNumberId ViewNumber { get; set; }

        string ViewName { get; set; }
        ViewTemplateConfigItem ViewTemplate { get; set; } 
        /// <summary>
        /// Read-only, so it is derived from other settings rather than set directly.
        /// </summary>
        bool TagOtherCategories { get; }
        FrameLayerType LayerType { get; set; }

        /// <summary>
        /// Overloads let a caller check only assembly views or only free section views.
        /// </summary>
        bool IsCreateViewOrCreateFreeView();
        bool IsCreateViewOrCreateFreeView(CustomViews.WorkshopViewType workshopViewType);
        /// <summary>
        /// Returns whether the name was applied. If requested, another name is tried when the given
        /// one cannot be set; errors go to the log unless addErrorsToLog is false.
        /// </summary>
        bool SetViewName(Autodesk.Revit.DB.View view, string name, string viewNamePrefix = "",
            bool tryToSetOtherNameIfFailedToSetPassedOne = false, bool addErrorsToLog = true);
        bool IsViewDimensionable();

        /// <summary>
        /// when user sets true on checkbox
        /// </summary>
        bool IsSelected { get; set; }
        /// <summary>
        /// Document the item works against; SetDoc assigns it.
        /// </summary>
        Autodesk.Revit.DB.Document _doc { get; set; }
        void SetDoc(Autodesk.Revit.DB.Document doc);

        ViewTypeConfigItem ViewTypeTemplate { get; set; }
        /// <summary>
        /// Declared on the interface so callers can subscribe without casting to the concrete type.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;
        TaggingConfigItem TaggingTemplate { get; set; }
    }
}
