/*
 * Workshop view configuration contract: it yields the settings item for a Revit view, takes the
 * available dimensioning, tagging and view templates, and reports whether front and back views
 * swap for a framing host.
 */
using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.VM;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{

    public interface IViewConfig
    {
        IViewConfigItem GetIViewParameters(Autodesk.Revit.DB.View v);
        void SetAllDimensioningAndTaggingTemplates(List<GuidAndName> allTemplates);
        void SetAllViewTemplates(Document doc);
        bool GetReverseFrontBackViews(FramingHost frameHost);
    }
}
