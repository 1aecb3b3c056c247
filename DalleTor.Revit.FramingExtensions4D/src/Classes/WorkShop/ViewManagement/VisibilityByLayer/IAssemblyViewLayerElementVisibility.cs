/*
 * Chooses which elements to hide in an assembly view, driven by an AssemblyViewConfigItem.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.ViewManagement.VisibilityByLayer
{
    public interface IAssemblyViewLayerElementVisibility
    {
        List<Element> GetElementsToHide(AssemblyViewConfigItem config);
    }
}
