using DalleTor.Revit.Extentions.Common.Controls;

namespace DalleTor.Revit.Extentions.Common.Interfaces
{
    /// <summary>
    /// Adds an add-in's own commands to the Modify Elements browser when the form is shown.
    /// </summary>
    public interface IModifyElementsController2
    {
        void InitController(ref ElementBrowserModify2 elementBrowser);
    }
}
